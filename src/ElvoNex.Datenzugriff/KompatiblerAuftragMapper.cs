/*
 * Filters KompatiblerAuftrag rows by supplier key. LadeKompatibleAuftraegeFuerEinenLieferanten
 * returns all matching rows through one equality filter. HoleSuchergebnisFuerEinenLieferanten
 * parses the key from text, adds a Like filter on bkop_auftrag and passes a hit limit. Both
 * methods rely entirely on HoleAlleFuerFilter from DatenMapperBasis.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Aufträge (dbo.bkop) eines Lieferanten.
    /// </summary>
    public class KompatiblerAuftragMapper : DatenMapperBasis<KompatiblerAuftrag>, IKompatiblerAuftragMapper
    {
        public ObservableCollection<KompatiblerAuftrag> LadeKompatibleAuftraegeFuerEinenLieferanten(ServerParameter parameter, int keyLief)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<KompatiblerAuftrag>(Filtertyp.Und, Operator.Gleich, x => x.bkop_key_lief, keyLief));
        }

        /// <summary>
        /// Die ersten Aufträge des Lieferanten (sein Schlüssel als Text), deren Auftragsnummer den Suchtext enthält.
        /// </summary>
        public ObservableCollection<KompatiblerAuftrag> HoleSuchergebnisFuerEinenLieferanten(ServerParameter parameter, string suchText, string keyLief, int maximaleAnzahlTreffer)
        {
            // int.Parse with the invariant culture throws FormatException for a non-numeric
            // keyLief such as "A7" and ArgumentNullException for null. Callers must therefore pass
            // a numeric string.
            var filter = Filterkriterium.FilterkriterienFuer<KompatiblerAuftrag>(Filtertyp.Und, Operator.Gleich, x => x.bkop_key_lief, int.Parse(keyLief, CultureInfo.InvariantCulture));
            // This criterion is added with Und, so a row must match both the supplier key and the
            // adapted pattern. Example: keyLief "17" with suchText "A1" keeps only supplier 17's
            // orders whose bkop_auftrag matches the pattern built from "A1".
            filter.Add(Filterkriterium.FilterkriteriumFuer<KompatiblerAuftrag>(Filtertyp.Und, Operator.Like, x => x.bkop_auftrag, suchText.PasseAnFuerInSuche()));
            // string.Empty adds no extra join, and maximaleAnzahlTreffer is passed on as the hit
            // limit.
            return HoleAlleFuerFilter(parameter, filter, string.Empty, maximaleAnzahlTreffer);
        }
    }
}
