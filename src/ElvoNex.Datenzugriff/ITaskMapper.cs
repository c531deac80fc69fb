/*
 * Extends the Task mapper contract with a filtered collection read. It also adds
 * SetzeLetzteausfuehrung, which takes a short vorgang value and returns nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITaskMapper : IDatenMapper<Task>
    {
        ObservableCollection<Task> HoleAlleFuerFilterSortiert(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        void SetzeLetzteausfuehrung(ServerParameter parameter, short vorgang);
    }
}
