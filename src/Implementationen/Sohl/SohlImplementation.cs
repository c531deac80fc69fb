using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für die <see cref="Sohl">Sohlentabelle</see>.
     /// </summary>
     public class SohlImplementation
          : ImplementationenBasis<Sohl, ISohlMapper>, ISohlService
     {
          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SohlImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public SohlImplementation( ISohlMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SohlImplementation"/>-Klasse.
          /// </summary>
          public SohlImplementation()
               : base( new SohlMapper() )
          {
          }

          #endregion

          #region Implementierung ISohlService

          /// <summary>
          /// Erzeugt ein neues Element der Sohlen-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element. Bei einen Fehler <value>null</value>.
          /// </returns>
          [OperationBehavior( Impersonation = ImpersonationOption.Allowed )]
          public Sohl ErstelleNeuesElement( ServerParameter serverParameter )
          {
               // Any exception while building the element is logged here under the tag "IPOS" and
               // not rethrown, so callers must expect null instead of an error.
               try
               {
                    return _ErstelleNeuesElement( serverParameter );
               }
               catch( Exception exception )
               {
                    LogSchreiber.SchreibeException( exception, 
                                                    serverParameter.UserId, 
                                                    "IPOS" );
                    // Null is the only failure signal this operation gives its callers.
                    return null;
               }
          }

          #endregion

          #region private Methoden

          /// <summary>
          /// Erzeugt ein neues Element der Sohlen-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element.
          /// </returns>
          private Sohl _ErstelleNeuesElement( ServerParameter serverParameter )
          {
               // The key is fetched from the mapper first. If that call throws, no element is
               // built and the caller gets null from ErstelleNeuesElement.
               string neuesKennzeichen = _HoleNeuesKennzeichen( serverParameter );
               var sohl = new Sohl();
               sohl.sohl_mandant = serverParameter.Mandant;
               // The description starts as an empty string rather than null, so the new element
               // has a blank text for the user to fill in.
               sohl.sohl_bez = string.Empty;
               sohl.sohl_sohle = neuesKennzeichen;
               sohl.sohl_editor = serverParameter.Editor;
               sohl.sohl_editdat = DatumsBereitsteller.Jetzt();
               // Nothing is saved here. The element is only returned, marked with status Neu.
               sohl.Status = ElementStatus.Neu;

               return sohl;
          }

          /// <summary>
          /// Holt das neue Kennzeichen für die nächste Sohle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das Kennzeichen. 
          /// </returns>
          private string _HoleNeuesKennzeichen( ServerParameter serverParameter )
          {
               // The mapper alone decides the next key. This class does no numbering of its own.
               return Mapper.HoleNeuesKennzeichen( serverParameter );
          }

          #endregion
     }
}
