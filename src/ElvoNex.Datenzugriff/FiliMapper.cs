/*
 * Reads filialen with deleted rows hidden by default: the HoleAlleFuerFilter override always adds
 * a fili_deldat IS NULL criterion, and HoleKurzlisteDerFilialenMitFilter,
 * HoleSortierteKurzlisteDerFilialen, HoleAlleMitBezeichnungFuerFilter and HoleFuerIln all go
 * through it. Only HoleAlleInklusiveGeloeschteFuerFilter calls the base filter directly.
 * ErmittelFiliFiliUeber works in two steps on a temporary table named by the caller, so that table
 * must already exist before the call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Filialen; gelöschte (fili_deldat gesetzt) liest nur <see cref="HoleAlleInklusiveGeloeschteFuerFilter"/>.
    /// </summary>
    public class FiliMapper : DatenMapperBasis<Fili>, IFiliMapper
    {
        public override ObservableCollection<Fili> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Starts the list with fili_deldat IS NULL, so the result holds undeleted filialen
            // even when the caller passes no criteria.
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.IstNull, "fili_deldat", null);
            if (filterkriterien != null && filterkriterien.Any())
            {
                // Caller criteria go in as one nested Und group beside the deleted check; a null
                // or empty list skips this and only the check remains.
                filter.Add(new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = filterkriterien.ToList() });
            }
            return base.HoleAlleFuerFilter(parameter, filter);
        }

        public ObservableCollection<Fili> HoleAlleInklusiveGeloeschteFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return base.HoleAlleFuerFilter(parameter, filterkriterien);
        }

        public IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter)
        {
            return HoleKurzlisteDerFilialenMitFilter(parameter, null);
        }

        /// <summary>
        /// Die Filialen des Filters nach Filialnummer.
        /// </summary>
        public IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Sorting by fili_fili ascending happens in memory after the filtered load, e.g.
            // filialen 7, 2, 15 come back as 2, 7, 15.
            return HoleAlleFuerFilter(parameter, filterkriterien).OrderBy(x => x.fili_fili).ToList();
        }

        public IList<Fili> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Die höchste Filialnummer, gelöschte Filialen eingeschlossen.
        /// </summary>
        public decimal ErmittleMaxFilialnummer(ServerParameter parameter)
        {
            return HoleHoechstenWert(parameter, Kennzeichenspalte);
        }

        public IList<Fili> HoleFuerIln(ServerParameter parameter, string iln)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "fili_iln", iln));
        }

        /// <summary>
        /// Schreibt auf der Verbindung des Aufrufers die Nummern der Filialen, die zu einer Dachfiliale gehören (fili_fili_ueber),
        /// in seine temporäre Tabelle und liest sie in deren Reihenfolge zurück.
        /// </summary>
        public IList<decimal> ErmittelFiliFiliUeber(ServerParameter parameter, string temptab)
        {
            Ausfuehrer.FuehreStatementAus(parameter,
                $"INSERT INTO {temptab} SELECT fili_fili FROM dbo.fili WHERE fili_mandant = @mandant AND fili_fili_ueber IS NOT NULL AND fili_deldat IS NULL ORDER BY fili_fili_ueber, fili_fili",
                new[] { Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant) }, CommandType.Text);
            // Each text read back is parsed as an invariant-culture decimal, so "12" becomes 12;
            // non-numeric text makes decimal.Parse throw.
            return HoleTexte(parameter, $"SELECT * FROM {temptab}", null).Select(x => decimal.Parse(x, CultureInfo.InvariantCulture)).ToList();
        }
    }
}
