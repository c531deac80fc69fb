using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBerechtigungDatenMapper<T> : IDatenMapper<T> where T : IAbbildung
    {
        /// <summary>
        /// Jede Berechtigung, die der Filter findet, einmal, auch wenn mehrere Rollen sie haben.
        /// </summary>
        ObservableCollection<T> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
