/*
 * Search contract: one call takes the search text, a hit limit, a grouping level type and a filter
 * string, and returns the hits wrapped in Ergebnis.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISucheImplementation
    {
        Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(
            ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer,
            GruppierungsebeneTyp gruppierungsebeneTyp,
            string filter);
    }
}
