/*
 * Answers a user search for a selection: the filter builder turns the server parameter and the
 * search input into a list of filter criteria, and the mapper loads the matching users with it.
 */
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Holt für Stammdaten die Benutzer für eine Auswahl.
    /// </summary>
    public class StBenuAuswahlImplementation :
        ImplementationenBasis<StBenuAuswahl, IStBenuAuswahlMapper>,
        IStBenuAuswahlService
    {
        private readonly IStBenuSucheFilterErsteller _StBenuSucheFilterErsteller;

         public StBenuAuswahlImplementation()
            : this(
                  new StBenuAuswahlMapper(),
                  new StBenuSucheFilterErsteller())
        {
        }

        public StBenuAuswahlImplementation(
            IStBenuAuswahlMapper stBenuAuswahlMapper,
            IStBenuSucheFilterErsteller stBenuSucheFilterErsteller)
            : base(stBenuAuswahlMapper)
        {
            _StBenuSucheFilterErsteller = stBenuSucheFilterErsteller;
        }

        /// <summary>
        /// The filter is built anew on each call, and a null search input still gets the builder's
        /// standard criteria.
        /// </summary>
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<StBenuAuswahl> SucheBenutzerFuer(
            ServerParameter parameter,
            StBenuSuche stBenuSuche)
        {
            return Mapper.HoleSuchergebnis(parameter, _StBenuSucheFilterErsteller.ErstelleFilterAus(parameter, stBenuSuche));
        }

    }
}
