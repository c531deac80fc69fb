/*
 * Answers a customer search for a selection: the filter builder turns the server parameter and
 * search input into filter criteria, and the mapper loads the matching customers with them.
 */
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Diese Klasse ist für die Datenhaltung für die Kundenauswahl gedacht.
    /// </summary>
    public class StKundAuswahlImplementation :
        ImplementationenBasis<StKundAuswahl, IStKundAuswahlMapper>,
        IStKundAuswahlService
    {
        private readonly IStKundSucheFilterErsteller _StKundSucheFilterErsteller;

         public StKundAuswahlImplementation()
            : this(
                new StKundAuswahlMapper(),
                new StKundSucheFilterErsteller())
        {
        }

        public StKundAuswahlImplementation(IStKundAuswahlMapper stKundAuswahlMapper,
            IStKundSucheFilterErsteller stKundSucheFilterErsteller)
            : base(stKundAuswahlMapper)
        {
            _StKundSucheFilterErsteller = stKundSucheFilterErsteller;
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<StKundAuswahl> SucheKundenFuer(ServerParameter parameter,
            StKundSuche stKundSuche)
        {
            // The default builder reads the client from the parameter, so a null parameter fails
            // there before the mapper is called.
            var filter = _StKundSucheFilterErsteller.ErstelleFilterAus(parameter, stKundSuche);
            return Mapper.HoleSuchergebnis(parameter, filter);
        }
    }
}
