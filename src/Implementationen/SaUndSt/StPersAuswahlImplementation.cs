/*
 * Searches personnel: the filter builder turns the server parameter and the user's search input
 * into filter criteria, and the mapper runs the query with them and returns its collection
 * unchanged.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class StPersAuswahlImplementation : ImplementationenBasis<StPersAuswahl, IStPersAuswahlMapper>,
        IStPersAuswahlService
    {
        /// <summary>
        /// The parameterless constructor supplies StPersSucheFilterErsteller; the second
        /// constructor accepts any implementation.
        /// </summary>
        private readonly IStPersSucheFilterErsteller _StPersSucheFilterErsteller;

        public StPersAuswahlImplementation()
            : this(new StPersAuswahlMapper(), new StPersSucheFilterErsteller())
        {
        }

        public StPersAuswahlImplementation(IStPersAuswahlMapper stPersAuswahlMapper, IStPersSucheFilterErsteller stPersSucheFilterErsteller) : base(stPersAuswahlMapper)
        {
            _StPersSucheFilterErsteller = stPersSucheFilterErsteller;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<StPersAuswahl> SuchePersonalFuer(ServerParameter parameter,
            StPersSuchParameter stPersSuchParameter)
        {
            return Mapper.HoleSuchergebnis(parameter, _StPersSucheFilterErsteller.ErstelleFilterAus(parameter, stPersSuchParameter));
        }
    }
}
