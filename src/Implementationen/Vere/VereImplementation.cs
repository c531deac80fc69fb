using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für 
     /// die <see cref="Vere">Vertreterentabelle</see>.
     /// </summary>
     public class VereImplementation
          : ImplementationenBasis<Vere, IVereMapper>, IVereService
     {
          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="VereImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public VereImplementation( IVereMapper mapper )
               : base( mapper )
          {          
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="VereImplementation"/>-Klasse.
          /// </summary>
          public VereImplementation()
               : base( new VereMapper() )
          {
          }
     }
}
