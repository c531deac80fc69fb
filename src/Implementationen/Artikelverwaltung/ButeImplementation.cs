/*
 * Looks up one Bute record by its bute_bute value. It uses the base class's filtered query with a
 * single exact-match equality criterion.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ButeImplementation : ImplementationenBasis<Bute, IButeMapper>, IButeService
    {
        public ButeImplementation() : base(new ButeMapper())
        {
        }

        public ButeImplementation(IButeMapper mapper) : base(mapper)
        {
        }

        public ButeImplementation(IButeMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bute HoleFuer(ServerParameter parameter, string filter)
        {
            // Only the first match is returned, and when nothing matches, FirstOrDefault yields
            // null.
            return HoleAlleFuerFilter(parameter, _ErstelleButeFilter(filter)).FirstOrDefault();
        }

        /// <summary>
        /// The filter string goes into the criterion unchanged, so an empty or null value is
        /// searched for exactly as given.
        /// </summary>
        private IList<Filterkriterium> _ErstelleButeFilter(string filter)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.ExaktesMatch,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "bute_bute",
                    Wert = filter
                }
            };
        } 
    }
}
