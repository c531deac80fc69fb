/*
 * Resolves a six-character number into one combined Fedas object by cutting it into positional
 * keys and asking one lookup service per level. Character 1 is the Fkat key, characters 2–3 the
 * Ferl key, 4–5 the Fhpt key and 6 the Funt key, and the full set of keys also selects an Ftext
 * description. The validity check only looks for a Funt row that matches all four keys.
 * HoleAlleFuerFilter walks the levels in order, filling the instance field _Fedas and appending
 * each found level's trimmed value to FedasWert. The read-all, search, save and delete operations
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using ElvoNex;


namespace Implementationen
{
    public class FedasImplementation : IFedasService
    {
        /// <summary>
        /// One lookup service per level; each is queried with server-side equality filters, and
        /// only its first hit is used.
        /// </summary>
        private readonly IFkatService _FkatService;
        private readonly IFerlService _FerlService;
        private readonly IFhptService _FhptService;
        private readonly IFuntService _FuntService;
        private readonly IFtextService _FtextService;

        /// <summary>
        /// Both fields are set at the start of each _RufeFedasBestandteileAb call and read by the
        /// _Setze helpers, so they hold only the latest lookup's state and an instance handles one
        /// lookup at a time.
        /// </summary>
        private Fedas _Fedas;
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Creates the default implementations of all five lookup services; the second constructor
        /// takes them from outside, for example test doubles.
        /// </summary>
        public FedasImplementation()
            : this(new FkatImplementation(), new FerlImplementation(), new FhptImplementation(), new FuntImplementation(), new FtextImplementation())
        {

        }

        public FedasImplementation(IFkatService fkatService, IFerlService ferlService, IFhptService fhptService, IFuntService funtService, IFtextService ftextService)
        {
            _FkatService = fkatService;
            _FerlService = ferlService;
            _FhptService = fhptService;
            _FuntService = funtService;
            _FtextService = ftextService;
        }

        /// <summary>
        /// The passed database access is not used; all reads go through the injected services.
        /// </summary>
        public void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            
        }

        /// <summary>
        /// The length check runs first and &amp;&amp; short-circuits, so the Substring calls in
        /// _ExistiertFedas only ever see a string of exactly six characters.
        /// </summary>
        public bool IstFedasGueltig(ServerParameter parameter, string fedas)
        {
            return _FedaslaengeIstGueltig(fedas) && _ExistiertFedas(parameter, fedas);
        }

        private bool _FedaslaengeIstGueltig(string fedas)
        {
            // A value such as "12345" or "1234567" fails here before any query is sent.
            return !string.IsNullOrEmpty(fedas) && fedas.Length == 6;
        }

        private bool _ExistiertFedas(ServerParameter parameter, string fedas)
        {
            // Example: "123456" gives the keys "1", "23", "45" and "6".
            var fkatKey = fedas.Substring(0, 1);
            var ferlKey = fedas.Substring(1, 2);
            var fhptKey = fedas.Substring(3, 2);
            var funtKey = fedas.Substring(5, 1);

            // All four conditions apply to the same Funt row, so the number counts as existing
            // only when one row matches the whole key chain, not when the levels exist separately.
            var filterkriterien = new List<Filterkriterium>
                {
                    Filterkriterium.FilterkriteriumFuer<Funt>(Filtertyp.Server, Operator.Gleich, f => f.funt_fkat, fkatKey),
                    Filterkriterium.FilterkriteriumFuer<Funt>(Filtertyp.Server, Operator.Gleich, f => f.funt_ferl, ferlKey),
                    Filterkriterium.FilterkriteriumFuer<Funt>(Filtertyp.Server, Operator.Gleich, f => f.funt_fhpt, fhptKey),
                    Filterkriterium.FilterkriteriumFuer<Funt>(Filtertyp.Server, Operator.Gleich, f => f.funt_funt, funtKey)
                };

            var treffer = _FuntService.HoleAlleFuerFilter(parameter, filterkriterien);
            // A null result from the service is treated like an empty one.
            return treffer != null && treffer.Any();
        }

        public ObservableCollection<Fedas> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Only the first criterion is read, and its value must be the number as a string.
            // First throws InvalidOperationException on an empty list, and the cast throws on a
            // non-string value. The criterion's field and operator are ignored.
            var fedasNummer = (string)filterkriterien.First().Wert;

            var fedasObjektResultat = _RufeFedasBestandteileAb(parameter, fedasNummer);
                
            // A missing top level yields an empty collection; otherwise the result holds exactly
            // one element, even when lower levels were not found.
            return fedasObjektResultat == null ? new ObservableCollection<Fedas>() : new ObservableCollection<Fedas>{ fedasObjektResultat };
        }

        private Fedas _RufeFedasBestandteileAb(ServerParameter parameter, string fedasnummer)
        {
            // A new object per call keeps values from an earlier lookup out of the result.
            _Fedas = new Fedas();
            _ServerParameter = parameter;

            // The nested length checks decide how many levels are resolved: 3 or 4 characters stop
            // after Ferl, 5 after Fhpt, and 6 or more reach Funt and Ftext, with characters beyond
            // the sixth ignored. An empty number returns an empty object, not null.
            if (fedasnummer.Length >= 1)
            {
                var fkatKey = fedasnummer.Substring(0, 1);
                var fkat = _FkatService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerFkat(fkatKey)).FirstOrDefault();
                // Only a missing Fkat aborts the lookup; misses on lower levels are skipped
                // without notice.
                if (fkat == null)
                {
                    return null;
                }

                _SetzeFkatWerte(fkat);

                if (fedasnummer.Length >= 3)
                {
                    var ferlKey = fedasnummer.Substring(1, 2);

                    // The lower helpers append to FedasWert, so _SetzeFkatWerte must run before
                    // them because it assigns the value instead of appending.
                    _SetzeFerlWerte(fkatKey, ferlKey);

                    if (fedasnummer.Length >= 5)
                    {
                        var fhptKey = fedasnummer.Substring(3, 2);

                        _SetzeFhptWerte(fkatKey, ferlKey, fhptKey);

                        if (fedasnummer.Length >= 6)
                        {
                            var funtKey = fedasnummer.Substring(5, 1);

                            // Levels that are not found leave gaps in FedasWert: for "123456" with
                            // no Fhpt row, it holds only the Fkat, Ferl and Funt values, for
                            // example "1236".
                            _SetzeFuntWerte(fkatKey, ferlKey, fhptKey, funtKey);
                            // Ftext adds only a description and nothing to FedasWert.
                            _SetzeFtextWerte(fkatKey, ferlKey, fhptKey, funtKey);
                        }
                    }
                }
            }

            return _Fedas;
        }

        private void _SetzeFtextWerte(string fkatKey, string ferlKey, string fhptKey, string funtKey)
        {
            var ftext = _FtextService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerFtext(fkatKey, ferlKey, fhptKey, funtKey)).FirstOrDefault();
            if (ftext == null)
            {
                return;
            }

            _Fedas.FtextBezeichnung = ftext.ftext_bez;
        }

        private void _SetzeFuntWerte(string fkatKey, string ferlKey, string fhptKey, string funtKey)
        {
            var funt = _FuntService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerFunt(fkatKey, ferlKey, fhptKey, funtKey)).FirstOrDefault();
            if (funt == null)
            {
                return;
            }

            _Fedas.FuntWert = funt.funt_funt;
            _Fedas.FuntBezeichnung = funt.funt_bez;
            // Trim removes surrounding whitespace from the stored value before it is appended.
            _Fedas.FedasWert += funt.funt_funt.Trim();
        }

        private void _SetzeFhptWerte(string fkatKey, string ferlKey, string fhptKey)
        {
            var fhpt = _FhptService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerFhpt(fkatKey, ferlKey, fhptKey)).FirstOrDefault();
            if (fhpt == null)
            {
                return;
            }

            _Fedas.FhptWert = fhpt.fhpt_fhpt;
            _Fedas.FhptBezeichnung = fhpt.fhpt_bez;
            _Fedas.FedasWert += fhpt.fhpt_fhpt.Trim();
        }

        private void _SetzeFerlWerte(string fkatKey, string ferlKey)
        {
            var ferl = _FerlService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerFerl(fkatKey, ferlKey)).FirstOrDefault();
            if (ferl == null)
            {
                return;
            }

            _Fedas.FerlWert = ferl.ferl_ferl;
            _Fedas.FerlBezeichnung = ferl.ferl_bez;
            _Fedas.FedasWert += ferl.ferl_ferl.Trim();
        }

        private void _SetzeFkatWerte(Fkat fkat)
        {
            _Fedas.FkatWert = fkat.fkat_fkat;
            _Fedas.FkatBezeichnung = fkat.fkat_bez;
            // Assignment rather than +=, so this call starts the FedasWert chain.
            _Fedas.FedasWert = fkat.fkat_fkat.Trim();
        }

        /// <summary>
        /// Each level filters on its own key plus every key above it, so the lookup finds the row
        /// for that exact key path.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerFtext(string fkatKey, string ferlKey, string fhptkey, string funtkey)
        {
            var fhptKriterium = _ErzeugeFilterkriterium("ftext_fhpt", fhptkey);
            var ferlKriterium = _ErzeugeFilterkriterium("ftext_ferl", ferlKey);
            var funtKriterium = _ErzeugeFilterkriterium("ftext_funt", funtkey);
            var fkatKriterium = _ErzeugeFilterkriterium("ftext_fkat", fkatKey );

            return new List<Filterkriterium> { fhptKriterium, ferlKriterium, fkatKriterium, funtKriterium };
        }

        private IList<Filterkriterium> _ErstelleFilterFuerFunt(string fkatKey, string ferlKey, string fhptkey, string funtkey)
        {
            var fhptKriterium = _ErzeugeFilterkriterium("funt_fhpt", fhptkey);
            var ferlKriterium = _ErzeugeFilterkriterium("funt_ferl", ferlKey);
            var funtKriterium = _ErzeugeFilterkriterium("funt_funt", funtkey);
            var fkatKriterium = _ErzeugeFilterkriterium("funt_fkat", fkatKey);

            return new List<Filterkriterium> { fhptKriterium, ferlKriterium, fkatKriterium, funtKriterium };
        }

        private IList<Filterkriterium> _ErstelleFilterFuerFhpt(string fkatKey, string ferlKey, string fhptkey)
        {
            var fhptKriterium = _ErzeugeFilterkriterium("fhpt_fhpt", fhptkey);
            var ferlKriterium = _ErzeugeFilterkriterium("fhpt_ferl", ferlKey);
            var fkatKriterium = _ErzeugeFilterkriterium("fhpt_fkat", fkatKey);

            return new List<Filterkriterium> { fhptKriterium, ferlKriterium, fkatKriterium };
        }
        private IList<Filterkriterium> _ErstelleFilterFuerFerl(string fkatKey, string ferlKey)
        {
            var ferlKriterium = _ErzeugeFilterkriterium("ferl_ferl", ferlKey);
            var fkatKriterium = _ErzeugeFilterkriterium("ferl_fkat", fkatKey);

            return new List<Filterkriterium> { ferlKriterium, fkatKriterium };
        }

        private IList<Filterkriterium> _ErstelleFilterFuerFkat(string fkatKey)
        {
            var fkatKriterium = _ErzeugeFilterkriterium("fkat_fkat", fkatKey );

            return new List<Filterkriterium> { fkatKriterium };
        }



        /// <summary>
        /// Protected so derived classes can build the same server-side equality criterion by column
        /// name; the column names are plain strings and are not checked here.
        /// </summary>
        protected Filterkriterium _ErzeugeFilterkriterium(string tabellenfeld, object wert)
        {
            var filterkriterium = new Filterkriterium { Filtertyp = Filtertyp.Server, Operator = Operator.Gleich, Tabellenfeld = tabellenfeld, Wert = wert };

            return filterkriterium;
        }

        /// <summary>
        /// Only IstFedasGueltig and HoleAlleFuerFilter are served; this and the following
        /// operations throw NotSupportedException on every call.
        /// </summary>
        public ObservableCollection<Fedas> HoleAlle(ServerParameter parameter)
        {
            throw new NotSupportedException();
        }

        public ObservableCollection<Fedas> HoleKurzliste(ServerParameter parameter)
        {
            throw new NotSupportedException();
        }

        public FehlerObjekt Speichere(ServerParameter parameter, Fedas element)
        {
            throw new NotSupportedException();
        }

        public FehlerObjekt SpeichereOderAktualisiere(ServerParameter parameter, Fedas element, IList<Filterkriterium> filterkriterien)
        {
            throw new NotSupportedException();
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Fedas> liste)
        {
            throw new NotSupportedException();
        }

        public FehlerObjekt Loesche(ServerParameter parameter, Fedas element)
        {
            throw new NotSupportedException();
        }

        public FehlerObjekt LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            throw new NotSupportedException();
        }

        public ObservableCollection<Fedas> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            throw new NotSupportedException();
        }

        public ObservableCollection<Fedas> HoleSuchergebnisMitFilter(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, string filter)
        {
            throw new NotSupportedException();
        }
    }
}
