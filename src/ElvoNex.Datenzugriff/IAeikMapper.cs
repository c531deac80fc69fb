/*
 * Extends IDatenMapper<Aeik> with HoleAlleMitBerechtigung, which returns an ObservableCollection
 * of Aeik for a ServerParameter.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public interface IAeikMapper : IDatenMapper<Aeik>
    {
        ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter);
    }
}
