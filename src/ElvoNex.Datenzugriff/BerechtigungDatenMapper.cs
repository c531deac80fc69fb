/*
 * Base mapper for permission tables, whose HoleDistinct reduces the filtered rows to one row for
 * each permission value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Datenzugriff auf eine Berechtigungstabelle: Schlüssel sind die Rolle (..._key_bero) und die Berechtigung.
    /// </summary>
    public abstract class BerechtigungDatenMapper<T> : DatenMapperBasis<T>, IBerechtigungDatenMapper<T> where T : class, IAbbildung, new()
    {
        public ObservableCollection<T> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Single throws unless exactly one key column lacks the _key_bero suffix.
            var berechtigung = Schluessel.Single(x => !x.Name.EndsWith("_key_bero"));
            // Grouping keeps the first row for each permission, so a permission granted to two
            // roles appears once.
            return new ObservableCollection<T>(HoleAlleFuerFilter(parameter, filterkriterien).GroupBy(x => berechtigung.GetValue(x)).Select(x => x.First()));
        }
    }
}
