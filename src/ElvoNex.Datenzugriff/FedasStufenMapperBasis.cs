using System;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Datenzugriff einer Stufe der FEDAS-Nummer (fkat, ferl, fhpt, funt), deren eigenes Kennzeichen in der
    /// <see cref="DatenMapperBasis{T}.Kennzeichenspalte"/> steht.
    /// </summary>
    public abstract class FedasStufenMapperBasis<T> : DatenMapperBasis<T> where T : class, IAbbildung, new()
    {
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

        private string _KennzeichenVon(T element)
        {
            return (string)typeof(T).GetProperty(Kennzeichenspalte).GetValue(element);
        }
    }
}
