/*
 * Runs one task: rejects a null task, asks the factory for the executor matching the task's
 * task_vorgang code, runs it with the server parameters and copies that executor's
 * ExportErfolgreich flag so the caller can read the outcome afterwards.
 */
using ElvoNex;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class TaskAusfuehrer : ITaskAusfuehrer
    {
        private readonly ITaskAusfuehrerFabrik _Fabrik;

        public TaskAusfuehrer() : this(new TaskAusfuehrerFabrik())
        {
        }

        public TaskAusfuehrer(ITaskAusfuehrerFabrik taskAusfuehrerFabrik)
        {
            _Fabrik = taskAusfuehrerFabrik;
        }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            _PruefeTask(task);

            var ausfuehrer = _Fabrik.ErzeugeAusfuehrerFuer((Tasks) task.task_vorgang);
            ausfuehrer.FuehreAus(task, parameter);
            // Overwritten on every call, so it only describes the most recent task.
            ExportErfolgreich = ausfuehrer.ExportErfolgreich;
        }

        public bool ExportErfolgreich { get; private set; }

        private static void _PruefeTask(Task task)
        {
            if (task == null)
            {
                throw new System.ArgumentNullException("task");
            }
        }
    }
}
