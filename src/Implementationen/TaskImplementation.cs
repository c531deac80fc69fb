/*
 * Runs the scheduled tasks for one server call. It stores the parameters, loads a first batch of
 * tasks through the mapper and hands each task to the ITaskAusfuehrer. When the executor reports a
 * successful export, it records the last-run date. After the first batch it keeps reloading the
 * active tasks flagged for repetition, pausing one second between rounds, and returns only when
 * such a query comes back empty. A failing task is logged and does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class TaskImplementation : ImplementationenBasis<Task, ITaskMapper>, ITaskService
    {
        private readonly ITaskAusfuehrer _TaskAusfuehrer;
        /// <summary>
        /// Both are set by _PruefeParameter at the start of every FuehreAktiveTasksAusFuer call and
        /// read by the helpers below, so a later call on the same instance replaces them.
        /// </summary>
        protected ServerParameter _ServerParameter;
        private int _TaskVorgang;

        public TaskImplementation()
            : this(DatenMapperFabrik.Erzeuge<ITaskMapper>(), new TaskAusfuehrer())
        {
        }

        public TaskImplementation(ITaskMapper mapper)
            : this(mapper, new TaskAusfuehrer())
        {
        }

        public TaskImplementation(ITaskMapper mapper, ITaskAusfuehrer taskAusfuehrer) : base(mapper)
        {
            _TaskAusfuehrer = taskAusfuehrer;
        }

        public TaskImplementation(ITaskMapper mapper, IDbSessionFactory sessionFactory)
            : this(mapper, sessionFactory, new TaskAusfuehrer())
        {
        }

        public TaskImplementation(ITaskMapper mapper, IDbSessionFactory sessionFactory, ITaskAusfuehrer taskAusfuehrer)
            : base(mapper, sessionFactory)
        {
            _TaskAusfuehrer = taskAusfuehrer;
        }

        public void FuehreAktiveTasksAusFuer(ServerParameter parameter, int taskVorgang)
        {
            _PruefeParameter(parameter, taskVorgang);
            _FuehreTasksAus();
        }

        private void _FuehreTasksAus()
        {
            // Example with taskVorgang 0: task A is active and flagged to repeat, task B is active
            // but not flagged, and both run in the first round. Later rounds run only A, roughly
            // once per second plus its run time, until A is no longer active or repeating.
            for (var tasks = _ErmittleAktiveTasks();
                tasks.Count > 0;
                tasks = _ErmittleDieZuWiederholendenTasks())
            {
                _FuehreEinzelneTasksAus(tasks);
                _Pause();
            }
        }

        /// <summary>
        /// Returns the active, repeating tasks, narrowed to the given task number when it is above
        /// zero. It is protected virtual so a subclass can change which tasks repeat.
        /// </summary>
        protected virtual ObservableCollection<Task> _ErmittleDieZuWiederholendenTasks()
        {
            var filter = _ErstelleFilterFuerAktivenUndWiederholendenTasks();
            _ErweitereFilterUmTaskNummer(filter);
            return Mapper.HoleAlleFuerFilterSortiert(_ServerParameter, filter);
        }

        protected List<Filterkriterium> _ErstelleFilterFuerAktivenUndWiederholendenTasks()
        {
            return new List<Filterkriterium>
                   {
                       _ErstelleFilterFuer("task_aktiv", true),
                       _ErstelleFilterFuer("task_wiederholen", true),
                   };
        }

        private static Filterkriterium _ErstelleFilterFuer(string feld, object wert)
        {
            return new Filterkriterium
                   {
                       Wert = wert,
                       Tabellenfeld = feld,
                       Filtertyp = Filtertyp.Und,
                       Operator = Operator.Gleich
                   };
        }

        private static void _Pause()
        {
            // Blocks the calling thread for one second between rounds.
            Thread.Sleep(1000);
        }

        private void _FuehreEinzelneTasksAus(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                _FuehreDenTaskAusUndSetzeDasDatumDerLetztenAusfuehrung(task);
            }
        }

        private void _FuehreDenTaskAusUndSetzeDasDatumDerLetztenAusfuehrung(Task task)
        {
            try
            {
                _TaskAusfuehrer.FuehreAus(task, _ServerParameter);
                // A run that finishes without throwing but reports no success leaves the last-run
                // date unchanged.
                if (_TaskAusfuehrer.ExportErfolgreich)
                {
                    _SetzeDasDatumDerLetztenAusfuehrung(task.task_vorgang);
                }
            }
            catch (Exception exception)
            {
                // Catching every exception keeps the loop going, so one faulty task, including one
                // with no case in the factory, only produces a log entry.
                LogSchreiber.SchreibeLogEintrag(
                    LogLevel.Fehler, "Fehler im TaskAusfuehrer. Task: " + task.task_vorgang + " " +
                    task.task_vorgang_name, _ServerParameter.UserId, "TaskAusfuehrer", exception);
            }
        }

        private void _SetzeDasDatumDerLetztenAusfuehrung(Int16 taskVorgang)
        {
            Mapper.SetzeLetzteausfuehrung(_ServerParameter, taskVorgang);
        }

        private ObservableCollection<Task> _ErmittleAktiveTasks()
        {
            List<Filterkriterium> filter;
            // A positive number selects that task alone and does not filter on task_aktiv, so the
            // first round can run an inactive task. Zero or less selects all active tasks.
            if (_TaskVorgang > 0)
            {
                filter = Filterkriterium.FilterkriterienFuer<Task>(Filtertyp.Und, Operator.Gleich, t => t.task_vorgang,
                                                                   _TaskVorgang);
            }
            else
            {
                filter = Filterkriterium.FilterkriterienFuer<Task>(Filtertyp.Und, Operator.Gleich,
                                                                   t => t.task_aktiv, true);
            }

            return Mapper.HoleAlleFuerFilterSortiert(_ServerParameter, filter);
        }

        private void _PruefeParameter(ServerParameter parameter, int taskNummer)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _ServerParameter = parameter;
            _TaskVorgang = taskNummer;
        }

        private void _ErweitereFilterUmTaskNummer(List<Filterkriterium> filter)
        {
            if (_TaskVorgang > 0)
            {
                filter.Add(_ErstelleFilterFuer("task_vorgang", _TaskVorgang));
            }
        }
    }
}
