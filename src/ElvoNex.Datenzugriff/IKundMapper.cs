/*
 * Kund mapper adding lookups by address, email and customer number, and a decimal read for one
 * keyKund. It also adds a dubletten query that returns Kudu elements rather than Kund.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKundMapper : IDatenMapper<Kund>
    {
        ObservableCollection<Kund> HoleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        /// <summary>
        /// Returns an ObservableCollection of Kund rather than a scalar value.
        /// </summary>
        ObservableCollection<Kund> ErmittleMaxKundKundFuer(ServerParameter parameter);

        ObservableCollection<Kund> ErmittleKundenFuerAdresse(ServerParameter parameter, Adre adresse);

        ObservableCollection<Kund> ErmittleKundenFuerEmail(ServerParameter parameter, string email);

        /// <summary>
        /// Takes the customer number as an int and returns a single Kund instead of a collection.
        /// </summary>
        Kund HoleKundeFuerKundenNr(ServerParameter parameter, int kundenNr);

        decimal ErmittleNochOffenenGwvWertFuer(ServerParameter parameter, int keyKund);

        ObservableCollection<Kudu> ErmittleKundendubletten(ServerParameter parameter, int keyKund);
    }
}
