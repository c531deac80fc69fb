using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class IszuImplementation : ImplementationenBasis<Iszu, IIszuMapper>, IIszuService
    {
        public IszuImplementation() : base(new IszuMapper())
        {
        }

        public IszuImplementation(IIszuMapper mapper) : base(mapper)
        {
        }

        public IszuImplementation(IIszuMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public override ObservableCollection<Iszu> HoleAlle(ServerParameter parameter)
        {
            //In dieser Datenbank stehen die ganzen Einstellungsdaten
            //Es darf also nicht nach dem angemeldeten gesucht werden
            //sondern nach der Default-Datenbank
            var dbServer = parameter.DbServer;
            // The caller's object is switched to DefaultDb only for this query. It is restored
            // afterwards, so on return the caller sees its own DbServer again.
            parameter.DbServer = Settings.DefaultDb;
            var alle = base.HoleAlle(parameter);
            parameter.DbServer = dbServer;

            return alle;
        }
    }
}
