/*
 * Offers Lief service operations that reach the mapper set in the constructor directly, without
 * calling _ErstelleBenoetigtenMapper. On top it checks whether an ILN maps to exactly one Lief
 * key, whether a Lief number is taken by a row without deletion date, and whether an ILN is used
 * by another Lief. Deletion sets a mark through the mapper and succeeds only when exactly one row
 * changed. HoleEindeutigenLieferantFuerIln wraps its helper so callers get an Ergebnis for
 * success, expected failure or unexpected error.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Allowed lets the service run whether or not the host enables ASP.NET compatibility mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class LiefImplementation : ImplementationenBasis<Lief, ILiefMapper>, ILiefService
    {
        public LiefImplementation(ILiefMapper mapper)
            : base(mapper)
        { }

        public LiefImplementation()
            : base(DatenMapperFabrik.Erzeuge<ILiefMapper>())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Lief> HoleAlleFuerArtikelImport(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleFuerArtikelImport(serverParameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Lief> HoleFuerIln(ServerParameter parameter, string iln)
        {
            return Mapper.HoleFuerIln(parameter, iln);
        }

        public Ergebnis<Lief> HoleEindeutigenLieferantFuerIln(ServerParameter serverParameter, string iln)
        {
            try
            {
                return _HoleEindeutigenLieferantFuerIln(serverParameter, iln);
            }
            catch (System.Exception e)
            {
                ElvoNex.LogSchreiber.SchreibeException(e, serverParameter.UserId);
                // Any exception is logged and returned as an unexpected-error Ergebnis with the
                // translated VorgangFehlgeschlagen text.
                return Ergebnis<Lief>.UnerwarteterFehler(_Uebersetze(serverParameter.Sprache, "VorgangFehlgeschlagen"));
            }
        }

        private Ergebnis<Lief> _HoleEindeutigenLieferantFuerIln(ServerParameter serverParameter, string iln)
        {
            var liste = HoleFuerIln(serverParameter, iln);
            // No rows gives an expected failure whose translated message is formatted with the
            // ILN.
            if (liste == null || !liste.Any())
                return Ergebnis<Lief>.Fehlschlag(string.Format(_Uebersetze(serverParameter.Sprache, "LieferantenNichtGefunden"), iln), null);
            // Counts distinct lief_key_lief values, so several rows for one key still count as
            // one: keys 5, 5 give 1 and return the first row, keys 5, 5, 9 give 2 and fail with
            // the ILN and the count.
            var anzahlEintraege = liste.Select(l => l.lief_key_lief).Distinct().Count();
            if (anzahlEintraege > 1) return Ergebnis<Lief>.Fehlschlag(string.Format(_Uebersetze(serverParameter.Sprache, "LieferantNichtEindeutig"), iln, anzahlEintraege), null);
            return Ergebnis<Lief>.Erfolg(liste.First());
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Lief> HoleFuerIlnListe(ServerParameter parameter, IList<string> listeIln)
        {
            return Mapper.HoleFuerIlnListe(parameter, listeIln);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public string LadeKurzbezeichnung(ServerParameter serverParameter, int keyLief)
        {
            var lieferant = Mapper.LadeEinen(serverParameter, keyLief);
            // An unknown key yields an empty string rather than null.
            return lieferant != null ? lieferant.lief_kurz : string.Empty;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, filterkriterien);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public decimal ErmittleMaxLieferantennummer(ServerParameter parameter)
        {
            return Mapper.ErmittleMaxLieferantennummer(parameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool IstLieferantennummerVorhanden(ServerParameter serverParameter, decimal liefnr)
        {
            var lieferanten = Mapper.HoleAlleFuerFilter(serverParameter, _ErstelleLiefFilterKriterien(liefnr));
            return lieferanten != null && lieferanten.Any();
        }

        /// <summary>
        /// Both criteria are joined with Und: lief_lief equals the number and lief_deldat is null,
        /// so numbers of rows marked deleted count as free.
        /// </summary>
        private IList<Filterkriterium> _ErstelleLiefFilterKriterien(decimal liefNr)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "lief_lief",
                    Operator = Operator.Gleich,
                    Wert = liefNr
                },
                                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "lief_deldat",
                    Operator = Operator.IstNull,
                }
            };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool IstGlnVorhanden(ServerParameter serverParameter, string iln, int keyLief)
        {
            // A blank ILN is never reported as present and causes no query.
            if (string.IsNullOrWhiteSpace(iln)) return false;
            var lieferanten = HoleFuerIln(serverParameter, iln);
            if (lieferanten == null || !lieferanten.Any()) return false;
            // Only rows of another Lief count, so a Lief's own ILN is allowed: for keyLief 7, rows
            // with key 7 give false, rows with keys 7 and 12 give true.
            return lieferanten.Any(lief => lief.lief_key_lief != keyLief);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SetzeLoeschKennzeichenBei(ServerParameter serverParameter, int keyLief)
        {
            var anzahl = Mapper.SetzeLoeschKennzeichenBei(serverParameter, keyLief);
            // Zero or several changed rows both return an error object with a technical and a
            // translated text.
            if (anzahl != 1)
            {
                return new FehlerObjekt("Fehler beim Setzen des Löschkennzeichens", _Uebersetze(serverParameter.Sprache, "LieferantKonnteNichtGeloeschtWerden"));
            }
            return new FehlerObjekt();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Lief HoleBevorzugtenLieferanten(ServerParameter serverParameter, int keyLief)
        {
            var lief = Mapper.LadeEinen(serverParameter, keyLief);
            // Null when the Lief is missing or names no preferred Lief; the second load may itself
            // return null.
            if (lief == null || lief.lief_key_lief_bevorzugt == null) return null;
            return Mapper.LadeEinen(serverParameter, lief.lief_key_lief_bevorzugt.Value);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(
            ServerParameter serverParameter, IList<string> listeKeyLiefs, bool istRetoure)
        {
            return Mapper.HoleAlleLieferantenMitEmailadresse(serverParameter, listeKeyLiefs, istRetoure);
        }
    }
}
