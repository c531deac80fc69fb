using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Taskliste des Kunden; <see cref="FuehreAktiveTasksAusFuer"/> ruft die Taskverwaltung im Prozess auf, kein Client.
    /// </summary>
    [ServiceContract]
    public interface ITaskService : IImplementation<Task>
    {
        void FuehreAktiveTasksAusFuer(ServerParameter parameter, int taskVorgang);
    }
}
