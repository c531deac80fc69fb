/*
 * Stores vouchers whose keys come from a SchluesselGenerator for "guts", which InitialisiereMapper
 * initialises with the same IDbZugriff as the mapper. ErzeugeNeuenGutscheinFuerWebService derives
 * the next number, then hands off to ErzeugeNeueGutscheine, which assigns a key to each voucher
 * before saving the list. GutscheineSperren and GutscheineEntsperren only save the vouchers as
 * passed, so the lock state must already be set on them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinMapper : DatenMapperBasis<Gutschein>, IGutscheinMapper
    {
        private readonly SchluesselGenerator _SchluesselGenerator = new SchluesselGenerator("guts");

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            base.InitialisiereMapper(dbZugriff);
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        public ObservableCollection<Gutschein> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, int anzahl)
        {
            // Passes no extra SQL and anzahl in the fourth slot, the one GroesseSucheMapper fills
            // with its maximum hit count.
            return HoleAlleFuerFilter(parameter, filterkriterien, string.Empty, anzahl);
        }

        /// <summary>
        /// Speichert die neuen Gutscheine, jeden mit einem neuen Schlüssel.
        /// </summary>
        public void ErzeugeNeueGutscheine(ServerParameter parameter, IList<Gutschein> gutscheine)
        {
            foreach (var gutschein in gutscheine)
            {
                // Every voucher gets a fresh key here, replacing any KeyGuts it already had.
                gutschein.KeyGuts = _SchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            SpeichereListe(parameter, gutscheine);
        }

        /// <summary>
        /// Speichert den Gutschein mit der Nummer Vorsatz + nächste Nummer + Suffix; die nächste Nummer ist die höchste
        /// zwischen Vorsatz und Suffix der erweiterten Nummern des Mandanten mit diesem Vorsatz + 1.
        /// </summary>
        public string ErzeugeNeuenGutscheinFuerWebService(ServerParameter parameter, Gutschein gutschein, string suffix)
        {
            var vorsatz = gutschein.Vorsatz ?? string.Empty;
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "guts_nummer_erweitert", true);
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "guts_nummer", vorsatz + "%"));
            // Cuts prefix and suffix off each number: prefix GS, suffix X and GS41X give
            // SUBSTRING(guts_nummer, 3, 5 - 3) = 41, so the new number is GS42X; a null suffix
            // throws.
            var spalte = $"SUBSTRING(guts_nummer, {vorsatz.Length + 1}, LEN(guts_nummer) - {vorsatz.Length + suffix.Length})";
            gutschein.Nummer = vorsatz + (HoleHoechstenWert(parameter, spalte, filter) + 1).ToString(CultureInfo.InvariantCulture) + suffix;
            ErzeugeNeueGutscheine(parameter, new List<Gutschein> { gutschein });
            return gutschein.Nummer;
        }

        public void GutscheineSperren(ServerParameter parameter, IList<Gutschein> gutscheine)
        {
            SpeichereListe(parameter, gutscheine);
        }

        public void GutscheineEntsperren(ServerParameter parameter, IList<Gutschein> gutscheine)
        {
            SpeichereListe(parameter, gutscheine);
        }
    }
}
