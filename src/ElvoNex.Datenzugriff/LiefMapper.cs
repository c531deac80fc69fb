/*
 * Reads suppliers (dbo.lief) through the base filter lookup, by ILN, by key list or by a caller's
 * filter. A supplier is marked as deleted by stamping lief_deldat instead of removing its row, and
 * the import lookup relies on that stamp to leave such suppliers out.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LiefMapper : DatenMapperBasis<Lief>, ILiefMapper
    {
        /// <summary>
        /// Die nicht gelöschten Lieferanten.
        /// </summary>
        public IList<Lief> HoleAlleFuerArtikelImport(ServerParameter parameter)
        {
            // The value is null because IstNull takes none; SetzeLoeschKennzeichenBei fills
            // lief_deldat, so suppliers marked by it drop out here.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.IstNull, "lief_deldat", null));
        }

        public IList<Lief> HoleFuerIln(ServerParameter parameter, string iln)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "lief_iln", iln));
        }

        public IList<Lief> HoleFuerIlnListe(ServerParameter parameter, IList<string> listeIln)
        {
            // Returns every supplier whose lief_iln is in the list, in one query.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "lief_iln", listeIln));
        }

        public ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Passes the caller's criteria through unchanged.
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Die höchste Lieferantennummer (lief_lief) des Mandanten, 0 ohne Lieferanten.
        /// </summary>
        public decimal ErmittleMaxLieferantennummer(ServerParameter parameter)
        {
            return HoleHoechstenWert(parameter, Kennzeichenspalte);
        }

        /// <summary>
        /// Setzt Löschdatum und -bearbeiter des Lieferanten; gibt die Zahl der geänderten Zeilen zurück.
        /// </summary>
        public int SetzeLoeschKennzeichenBei(ServerParameter parameter, int keyLief)
        {
            // Scoped to the caller's client, so a key from another client changes nothing; the
            // date comes from DatumsBereitsteller.Jetzt and the editor from parameter.Editor.
            return Ausfuehrer.FuehreStatementAus(parameter,
                "UPDATE dbo.lief SET lief_deldat = @jetzt, lief_deleditor = @editor WHERE lief_mandant = @mandant AND lief_key_lief = @key",
                new[]
                {
                    Ausfuehrer.ErzeugeParameter("@jetzt", DatumsBereitsteller.Jetzt()), Ausfuehrer.ErzeugeParameter("@editor", parameter.Editor),
                    Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant), Ausfuehrer.ErzeugeParameter("@key", keyLief)
                },
                CommandType.Text);
        }

        /// <summary>
        /// Die Lieferanten unter den Schlüsseln, die eine E-Mail-Adresse für Bestellungen (bei Retouren: für Retouren) haben.
        /// </summary>
        public ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(ServerParameter parameter, IList<string> listeKeyLiefs, bool istRetoure)
        {
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "lief_key_lief", listeKeyLiefs);
            // istRetoure picks the column that is checked; with istRetoure true, a supplier whose
            // lief_email_retoure is empty is dropped even if lief_email_bestellung is filled.
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Ungleich, istRetoure ? "lief_email_retoure" : "lief_email_bestellung", string.Empty));
            return HoleAlleFuerFilter(parameter, filter);
        }
    }
}
