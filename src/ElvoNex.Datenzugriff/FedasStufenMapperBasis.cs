using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Datenzugriff einer Stufe der FEDAS-Nummer (fkat, ferl, fhpt, funt), deren eigenes Kennzeichen in der
    /// Spalte &lt;tabelle&gt;_&lt;tabelle&gt; steht.
    /// </summary>
    public abstract class FedasStufenMapperBasis<T> : DatenMapperBasis<T> where T : class, IAbbildung, new()
    {
        private static readonly PropertyInfo _Kennzeichen = typeof(T).GetProperty(Tabelle + "_" + Tabelle);

        /// <summary>
        /// Alle Elemente, nach dem eigenen Kennzeichen sortiert.
        /// </summary>
        public ObservableCollection<T> HoleAlleSortiert(ServerParameter serverParameter)
        {
            return new ObservableCollection<T>(HoleAlle(serverParameter).OrderBy(_KennzeichenVon, StringComparer.Ordinal));
        }

        /// <summary>
        /// Je eigenem Kennzeichen das erste Element, nach dem Kennzeichen sortiert.
        /// </summary>
        public ObservableCollection<T> HoleAlleSortiertDistinct(ServerParameter serverParameter)
        {
            return new ObservableCollection<T>(HoleAlleSortiert(serverParameter).GroupBy(_KennzeichenVon).Select(x => x.First()));
        }

        private static string _KennzeichenVon(T element)
        {
            return (string)_Kennzeichen.GetValue(element);
        }
    }
}
