/*
 * Contract for a task executor: call FuehreAus first, then read ExportErfolgreich.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ITaskAusfuehrer
    {
        void FuehreAus(Task task, ServerParameter parameter);

        bool ExportErfolgreich { get; }
    }
}
