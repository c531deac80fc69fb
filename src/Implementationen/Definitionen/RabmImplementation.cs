/*
 * Serves Rabm records through IRabmService with the base class's generic operations, using an
 * injected or directly created RabmMapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class RabmImplementation : ImplementationenBasis<Rabm, IRabmMapper>, IRabmService
    {

        public RabmImplementation(IRabmMapper mapper) : base(mapper)
        { }

        public RabmImplementation() : base(new RabmMapper())
        { }
    }
}
