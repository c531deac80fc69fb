/*
 * Extends IDatenMapper<Aein>: ErmittleSichtbareKennzahlenFelder takes a concrete List of
 * Filterkriterium and yields an IEnumerable, HoleMerkmaleFuer selects by bezeichnung, and
 * HoleMarktplaetzeAnzeigen returns a single bool.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public interface IAeinMapper : IDatenMapper<Aein>
    {
        IEnumerable<Aein> ErmittleSichtbareKennzahlenFelder(ServerParameter parameter, List<Filterkriterium> filterkriterien);

        ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung);

        bool HoleMarktplaetzeAnzeigen(ServerParameter parameter);
    }
}
