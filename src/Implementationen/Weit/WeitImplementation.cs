using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für die <see cref="Weit">Weitentabelle</see>.
     /// </summary>
     public class WeitImplementation
          : ImplementationenBasis<Weit, IWeitMapper>, IWeitService
     {
          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="WeitImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public WeitImplementation( IWeitMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="WeitImplementation"/>-Klasse.
          /// </summary>
          public WeitImplementation()
               : base( DatenMapperFabrik.Erzeuge<IWeitMapper>() )
          {
          }

          #endregion

          #region Implementierung IWeitService

          /// <summary>
          /// Erzeugt ein neues Element der Weit-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element. Bei einen Fehler <value>null</value>.
          /// </returns>
          [OperationBehavior( Impersonation = ImpersonationOption.Allowed )]
          public Weit ErstelleNeuesElement( ServerParameter serverParameter )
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
          /// Erzeugt ein neues Element der Weit-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element.
          /// </returns>
          private Weit _ErstelleNeuesElement( ServerParameter serverParameter )
          {
               // The key is fetched from the mapper first. If that call throws, no element is
               // built and the caller gets null from ErstelleNeuesElement.
               string neuesKennzeichen = _HoleNeuesKennzeichen( serverParameter );
               var weit = new Weit();
               weit.weit_mandant = serverParameter.Mandant;
               // The description starts as an empty string rather than null, so the new element
               // has a blank text for the user to fill in.
               weit.weit_bez = string.Empty;
               weit.weit_weite = neuesKennzeichen;
               weit.weit_editor = serverParameter.Editor;
               weit.weit_editdat = DatumsBereitsteller.Jetzt();
               // Nothing is saved here. The element is only returned, marked with status Neu.
               weit.Status = ElementStatus.Neu;
               return weit;
          }

          /// <summary>
          /// Holt das neue Kennzeichen für die nächste Weite.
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
               return Mapper.HoleNeuesKennzeichen(serverParameter);
          }

          #endregion
     }
}
