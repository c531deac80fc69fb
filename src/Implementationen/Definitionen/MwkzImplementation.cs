/*
 * Serves Mwkz records through IMwkzService with the base class's generic operations, using an
 * injected mapper or one from the factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class MwkzImplementation : ImplementationenBasis<Mwkz, IMwkzMapper>, IMwkzService
    {

        public MwkzImplementation(IMwkzMapper mapper) : base(mapper)
        { }

        public MwkzImplementation() : base(DatenMapperFabrik.Erzeuge<IMwkzMapper>())
        { }
    }
}
