using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für die <see cref="Waer">Währungstabelle</see>.
     /// </summary>
     public class WaerImplementation
          : ImplementationenBasis<Waer, IWaerMapper>, IWaerService
     {
          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="WaerImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public WaerImplementation( IWaerMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="WaerImplementation"/>-Klasse.
          /// </summary>
          public WaerImplementation()
               : base( DatenMapperFabrik.Erzeuge<IWaerMapper>() )
          {
          }

          #endregion

          #region Implementierung IWaerService

          /// <summary>
          /// Prüft, ob die Währung in der Datenbank vorhanden ist.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <param name="waer">
          /// Die zu suchende Währung.
          /// </param>
          /// <returns>
          /// <value>true</value>, wenn die Währung in der Datenbank vorhanden ist, 
          /// ansonsten <value>false</value>.
          /// </returns>
          public bool IstWaehrungVorhanden( ServerParameter serverParameter,
                                            string waer )
          {
               // A null or empty currency returns false at once, without querying the database.
               if( string.IsNullOrEmpty( waer ) )
               {
                    return false;
               }

               // This looks for rows whose waer_waer equals the given text exactly.
               var waers = Mapper.HoleAlleFuerFilter( serverParameter, 
                                                      _ErstelleWaerFilterKriterien( waer ) );

               // A null result from the mapper counts the same as an empty one, so both give
               // false.
               return waers != null && waers.Any();
          }

          #endregion

          #region private Methoden

          /// <summary>
          /// Erstellt die Filterkriterien für die Währungstabelle.
          /// </summary>
          /// <param name="waer">
          /// Die Währung für die Suche.
          /// </param>
          /// <returns>
          /// Die Filterkriterien.
          /// </returns>
          private IList<Filterkriterium> _ErstelleWaerFilterKriterien( string waer )
          {
               // There is only a single criterion, so Und joins it with nothing else.
               var filterkriterien =
                    new List<Filterkriterium>
                    {
                         new Filterkriterium
                         {
                              Filtertyp = Filtertyp.Und,
                              Tabellenfeld = "waer_waer",
                              Operator = Operator.Gleich,
                              Wert = waer
                         }
                    };
               return filterkriterien;
          }

          #endregion
     }
}
