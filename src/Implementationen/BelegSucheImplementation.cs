/*
 * Searches all documents. Each request has the base class prepare a mapper for its
 * ServerParameter, and that mapper then runs the search with the given hit limit.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BelegSucheImplementation : ImplementationenBasis<BelegSuche, IBelegSucheMapper>, IBelegSucheService
    {
        /// <summary>
        /// Passes null as the mapper; every constructor assigns _Erzeuge as the IBelegSucheMapper
        /// factory delegate.
        /// </summary>
        public BelegSucheImplementation() : this(null)
        {
        }

        public BelegSucheImplementation(IBelegSucheMapper mapper) : base(mapper)
        {
            _Erzeuge = DatenMapperFabrik.Erzeuge<IBelegSucheMapper>;
        }

        public BelegSucheImplementation(IBelegSucheMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _Erzeuge = DatenMapperFabrik.Erzeuge<IBelegSucheMapper>;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<BelegSuche> HoleSuchergebnisAlleBelege(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            // Runs on every request before Mapper is read, so the search uses the mapper this step
            // leaves in place.
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer);
        }
    }
}
