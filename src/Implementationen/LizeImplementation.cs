/*
 * Loads the license record. It writes a trace log entry naming the user, database and server, asks
 * the mapper for all license rows and returns the first. When the mapper returns null or an empty
 * list, a new empty Lize is returned instead.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    public class LizeImplementation : ImplementationenBasis<Lize, ILizeMapper>, ILizeService
    {
        public LizeImplementation()
            : this(new LizeMapper()) { }

        public LizeImplementation(ILizeMapper mapper)
            : base(mapper) { }

        public LizeImplementation(ILizeMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Lize LadeLizenz(ServerParameter parameter)
        {
            var nachrichtFuerLog = $"Anwendungsstart: Lizenz wird abgerufen für User {parameter.UserId} aus Datenbank {parameter.DbName} von Server {parameter.DbServer}.";
            ElvoNex.LogLevel logLevelTrace = ElvoNex.LogLevel.Trace;
            ElvoNex.LogSchreiber.SchreibeLogEintrag(logLevelTrace, nachrichtFuerLog, parameter.UserId, "IPOS", null);
            var lizeList = Mapper.HoleAlle(parameter);
            // Comparing the null-conditional Any with true treats a null list like an empty one;
            // rows beyond the first are ignored.
            var lize = lizeList?.Any() == true ? lizeList.First() : new Lize();

            return lize;
        }
    }
}
