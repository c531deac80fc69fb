using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für 
     /// die <see cref="Sped">Sped-Tabelle</see>.
     /// </summary>
     public class SpedImplementation
          : ImplementationenBasis<Sped, ISpedMapper>, ISpedService
     {
          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SpedImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public SpedImplementation( ISpedMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SpedImplementation"/>-Klasse.
          /// </summary>
          public SpedImplementation()
               : base( new SpedMapper() )
          {
          }
     }
}
