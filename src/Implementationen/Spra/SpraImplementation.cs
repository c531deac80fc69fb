using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für die <see cref="Spra">Sprachentabelle</see>.
     /// </summary>
     public class SpraImplementation
          : ImplementationenBasis<Spra, ISpraMapper>, ISpraService
     {
          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SpraImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public SpraImplementation( ISpraMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SpraImplementation"/>-Klasse.
          /// </summary>
          public SpraImplementation()
               : base( new SpraMapper() )
          {
          }

          #endregion

          #region Implementierung ISpraService

          /// <summary>
          /// Prüft, ob die übergebene Sprache in der Datenbank vorhanden ist.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <param name="sprache">
          /// Die zu suchende Sprache.
          /// </param>
          /// <returns>
          /// <value>true</value>, wenn die Sprache in der Datenbank vorhanden ist, 
          /// ansonsten <value>false</value>.
          /// </returns>
          public bool IstSpracheVorhanden( ServerParameter serverParameter,
                                           string sprache )
          {
               // A null or empty language returns false at once, without querying the database.
               if( string.IsNullOrEmpty( sprache ) )
               {
                    return false;
               }

               // This looks for rows whose spra_spr equals the given text exactly.
               var spras = Mapper.HoleAlleFuerFilter( serverParameter, 
                                                      _ErstelleSpraFilterKriterien( sprache ) );

               // A null result from the mapper counts the same as an empty one, so both give
               // false.
               return spras != null && spras.Any();
          }

          #endregion

          #region private Methoden

          /// <summary>
          /// Erstellt die Filterkriterien für die Sprachentabelle.
          /// </summary>
          /// <param name="sprache">
          /// Die Sprache zur Suche.
          /// </param>
          /// <returns>
          /// Die Filterkriterien.
          /// </returns>
          private IList<Filterkriterium> _ErstelleSpraFilterKriterien( string sprache )
          {
               // There is only a single criterion, so Und joins it with nothing else.
               var filterkriterien =
                    new List<Filterkriterium>
                    {
                         new Filterkriterium
                         {
                              Filtertyp = Filtertyp.Und,
                              Tabellenfeld = "spra_spr",
                              Operator = Operator.Gleich,
                              Wert = sprache
                         }
                    };
               return filterkriterien;
          }

          #endregion
     }
}
