/*
 * Serves Fhpt rows through the shared base class and an IFhptMapper, which the default constructor
 * creates as FhptMapper. The two load operations call the mapper directly, and unlike the Ferl
 * service nothing is logged, so exceptions reach the caller unchanged.
 */
using System.Collections.ObjectModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class FhptImplementation : ImplementationenBasis<Fhpt, IFhptMapper>, IFhptService
    {
        public FhptImplementation(IFhptMapper mapper)
            : base(mapper)
        {
        }

        public FhptImplementation()
            : base(new FhptMapper())
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Fhpt> AlleSortiertLaden(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleSortiert(serverParameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Fhpt> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleSortiertDistinct(serverParameter);
        }
    }
}
