/*
 * Serves Rabk records through IRabkService with the base class's generic operations, using an
 * injected mapper or one from the factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class RabkImplementation : ImplementationenBasis<Rabk, IRabkMapper>, IRabkService
    {

        public RabkImplementation(IRabkMapper mapper) : base(mapper)
        { }

        public RabkImplementation() : base(DatenMapperFabrik.Erzeuge<IRabkMapper>())
        { }
    }
}
