/*
 * Reads Task rows and records when a process last ran. HoleAlleFuerFilterSortiert sorts in memory
 * after the base filter query. SetzeLetzteausfuehrung updates through _Schreibe with three
 * parameters: the current time, the caller's mandant and the process number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TaskMapper : DatenMapperBasis<Task>, ITaskMapper
    {
        /// <summary>
        /// Die Tasks des Filters in der Reihenfolge ihrer Art.
        /// </summary>
        public ObservableCollection<Task> HoleAlleFuerFilterSortiert(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // OrderBy is stable, so tasks with the same task_vorgang keep the order the query
            // returned them in.
            return new ObservableCollection<Task>(HoleAlleFuerFilter(parameter, filterkriterien).OrderBy(x => x.task_vorgang));
        }

        public void SetzeLetzteausfuehrung(ServerParameter parameter, short vorgang)
        {
            // The timestamp comes from the replaceable DatumsBereitsteller.Jetzt delegate. If no
            // row matches mandant and vorgang, nothing is changed.
            _Schreibe(parameter, () => Ausfuehrer.FuehreStatementAus(parameter,
                "UPDATE dbo.task SET task_letzteausfuehrung = @jetzt WHERE task_mandant = @mandant AND task_vorgang = @vorgang",
                new Dictionary<string, object> { { "@jetzt", DatumsBereitsteller.Jetzt() }, { "@mandant", parameter.Mandant }, { "@vorgang", vorgang } },
                CommandType.Text));
        }
    }
}
