/*
 * Service for Grga records with no operations of its own; all behaviour comes from the base class,
 * with the mapper taken from DatenMapperFabrik by default.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class GrgaImplementation : ImplementationenBasis<Grga, IGrgaMapper>, IGrgaService
    {
        public GrgaImplementation(IGrgaMapper mapper) : base(mapper)
        {
        }

        public GrgaImplementation() : base(DatenMapperFabrik.Erzeuge<IGrgaMapper>())
        {
        }
    }
}
