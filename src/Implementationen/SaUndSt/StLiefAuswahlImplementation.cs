/*
 * Searches the supplier selection: it checks that a server parameter was given and wraps the
 * mapper's result for the given criteria in a new ObservableCollection.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class StLiefAuswahlImplementation : ImplementationenBasis<StLiefAuswahl, IStLiefAuswahlMapper>, IStLiefAuswahlService
    {
        public StLiefAuswahlImplementation(): this(new StLiefAuswahlMapper())
        {
        }

        public StLiefAuswahlImplementation(IStLiefAuswahlMapper mapper) : base(mapper)
        {
        }

        public StLiefAuswahlImplementation(IStLiefAuswahlMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<StLiefAuswahl> SucheLieferantenFuer(ServerParameter parameter, StLiefSuche stLiefSuche)
        {
            // Only the server parameter is checked; the search criteria are passed to the mapper
            // as they are, null included.
            if (parameter == null) throw new ArgumentNullException(nameof(parameter));
            return new ObservableCollection<StLiefAuswahl>(Mapper.SucheLieferantenFuer(parameter, stLiefSuche));
        }
    }
}
