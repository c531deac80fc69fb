/*
 * KompatiblerAuftrag mapper adding a full load and a text search, both limited to one supplier.
 */
using System.Collections.ObjectModel;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKompatiblerAuftragMapper : IDatenMapper<KompatiblerAuftrag>
    {
        ObservableCollection<KompatiblerAuftrag> LadeKompatibleAuftraegeFuerEinenLieferanten(ServerParameter parameter, int keyLief);

        /// <summary>
        /// Takes keyLief as a string, while LadeKompatibleAuftraegeFuerEinenLieferanten takes it as
        /// an int, so callers must convert between the two forms.
        /// </summary>
        ObservableCollection<KompatiblerAuftrag> HoleSuchergebnisFuerEinenLieferanten(ServerParameter parameter, string suchText, string keyLief, int maximaleAnzahlTreffer);
    }
}
