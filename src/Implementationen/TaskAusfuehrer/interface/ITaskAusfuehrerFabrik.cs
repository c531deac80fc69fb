/*
 * Factory contract that returns the executor for a given task.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ITaskAusfuehrerFabrik
    {
        ITaskAusfuehrer ErzeugeAusfuehrerFuer(Tasks task);
    }
}
