/*
 * Fills an Excel workbook template. It first writes the limit sheet, with header values and one
 * column per product group, and then one analysis sheet per configured product group, with one row
 * per supplier entry. SchreibeDaten validates its inputs into the shared fields _Konfig, _Daten
 * and _ServerParameter. Each fill step then opens a sheet through IExcelOperationen.Init, writes
 * cells addressed as column plus row number, and calls Close. Errors collect in one FehlerObjekt
 * instead of being thrown; a failed limit sheet skips all analysis sheets. Percent values are
 * divided by 100 before writing, so 25 is stored as 0.25.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Auswertung;
using ElvoNex;
using ElvoNex.Resourcen;
using Implementationen.Interfaces.Auswertung;

namespace Implementationen.Auswertung
{
    /// <summary>
    /// Fuellt eine easy@limit Excel-Vorlage mit Inhalt.
    /// </summary>
    public class ELExcelFueller: IELExcelFueller
    {
        /// <summary>
        /// One operations object serves every sheet: Init opens a sheet and Close ends it, so each
        /// Init must be followed by Close before the next sheet is opened.
        /// </summary>
        private readonly IExcelOperationen _Operationen;
        private IELExcelKonfiguration _Konfig;
        private WinWaResourcenManager _ResourcenManager;
        private ServerParameter _ServerParameter;
        private ELDaten _Daten;
        /// <summary>
        /// Collects the errors of one SchreibeDaten call and is returned to the caller; it is
        /// replaced at the start of each call.
        /// </summary>
        private FehlerObjekt _Fehler;

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public ELExcelFueller() : this(new ExcelOperationen())
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="operationen"></param>
        public ELExcelFueller(IExcelOperationen operationen)
        {
            _Operationen = operationen;
        }
        /// <summary>
        /// Schreibt die Daten in die Excel-Datei
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="konfig"></param>
        /// <param name="daten"></param>
        /// <returns></returns>
        public FehlerObjekt SchreibeDaten(ServerParameter serverParameter, IELExcelKonfiguration konfig, ELDaten daten)
        {
            try
            {
                // Created before validation so the catch block can add to it; an invalid argument
                // makes _PruefParameter throw and ends up as the generic message below.
                _Fehler = new FehlerObjekt();
                _PruefParameter(serverParameter, konfig, daten);

                // If the limit sheet fails, the analysis sheets are not written at all.
                if (!_FuelleLimitBlatt())
                {
                    return _Fehler;
                }
                // All serves as a loop that stops at the first analysis sheet returning false, so
                // a missing configuration, a failed Init or an exception skips every later product
                // group; its result is discarded.
                _Konfig.WgruKonfiguration.All(blatt => _FuelleAnalyseBlatt(blatt.Warengruppe));
                
                return _Fehler;
            }
            catch (Exception ex)
            {
                var userID = _ErmittelUserId();
                LogSchreiber.SchreibeException(ex, userID, "IPOS");
                _Fehler.Add(new Fehler { Fehlermeldung = "Fehler beim Schreiben der Daten im ELExcelFueller."});
            }
            return _Fehler;
        }

        //privates

        private bool _FuelleLimitBlatt()
        {
            // Close is called even when Init fails, before the error is recorded.
            if (!_Operationen.Init(_ServerParameter, _Konfig.ExcelDatei, _Konfig.LimitBlatt))
            {
                _Operationen.Close();
                _Fehler.Add(new Fehler { Fehlermeldung = _ResourcenManager["FehlerBeiInitialisierenExcelOperationen"]});
                return false;
            }
            try
            {
                // Header cell addresses come from LimitKopfZuZelle as complete cell names.
                _Operationen.SchreibeStringInZelle(_Konfig.LimitKopfZuZelle.LimitName, _Daten.LimitName);
                _Operationen.SchreibeStringInZelle(_Konfig.LimitKopfZuZelle.LimitSaison, _Daten.LimitSaison);
                _Operationen.SchreibeDatumInZelle(_Konfig.LimitKopfZuZelle.LimitDatum, _Daten.LimitDatum);
                _Operationen.SchreibeDezimalInZelle(_Konfig.LimitKopfZuZelle.LimitIstUmsatzVJ,
                    _Daten.LimitIstUmsatzVJ);
                _Operationen.SchreibeDezimalInZelle(_Konfig.LimitKopfZuZelle.LimitPlanUmsatzEntwicklung,
                    _Daten.LimitPlanUmsatzEntwicklung);
                _Operationen.SchreibeDezimalInZelle(_Konfig.LimitKopfZuZelle.LimitPlanUmsatz,
                    _Daten.LimitPlanUmsatz);
                _Operationen.SchreibeDezimalInZelle(_Konfig.LimitKopfZuZelle.LimitSaisonAnteil,
                    _Daten.LimitSaisonAnteil);
                // Each product group's column comes from LimitSpalte; a group for which it returns
                // null is skipped without an error.
                foreach (var warengruppe in _Daten.LimitWarengruppen)
                {
                    var spalte = _Konfig.LimitSpalte(warengruppe.Warengruppe);
                    if (spalte != null)
                    {
                        // The cell address joins column and row, e.g. column "D" and row 12 give
                        // "D12".
                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.UmsatzVkIstBrutto),
                            warengruppe.UmsatzVkIstBrutto);

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.AnteilStandardwareZumVkUmsatz),
                            warengruppe.AnteilStandardwareZumVkUmsatz);

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.Preisverlust),
                            warengruppe.Preisverlust);

                        // Percent values are scaled to fractions, e.g. 12.5 becomes 0.125.
                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.PreisverlustPlansaisonInProzent),
                            warengruppe.PreisverlustPlansaisonInProzent / 100);

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.WeEkNetto),
                            warengruppe.WeEkNetto);

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.WeVkBrutto),
                            warengruppe.WeVkBrutto);

                        // A zero value is not written, so the template's cell keeps its content;
                        // the stock change below is written even when it is zero.
                        if (warengruppe.KalkulationPlansaisonInProzent != 0)
                        {
                            _Operationen.SchreibeDezimalInZelle(
                                string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.KalkulationPlansaisonInProzent),
                                warengruppe.KalkulationPlansaisonInProzent / 100);
                        }

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.LagerbestandsaenderungInProzent),
                            warengruppe.LagerbestandsaenderungInProzent / 100);

                        if (warengruppe.VororderInProzent != 0)
                        {
                            _Operationen.SchreibeDezimalInZelle(
                                string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.VororderInProzent),
                                warengruppe.VororderInProzent / 100);
                        }

                        _Operationen.SchreibeDezimalInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.DurchschnittsVk),
                            warengruppe.DurchschnittsVk);

                        // The assortment size is written as text through ToString, not as a
                        // number.
                        _Operationen.SchreibeStringInZelle(
                            string.Format("{0}{1}", spalte, _Konfig.LimitWertZuZeile.Sortimentsgroesse),
                            warengruppe.Sortimentsgroesse.ToString());
                    }
                }
                _Operationen.Close();
            }
            catch (Exception ex)
            {
                var userID = _ErmittelUserId();
                LogSchreiber.SchreibeException(ex, userID, "IPOS");
                // Close also runs on failure, so the workbook is not left open before the method
                // returns false and the analysis sheets are skipped.
                _Operationen.Close();
                _Fehler.Add(new Fehler { Fehlermeldung = _ResourcenManager["FehlerBeiFuelleLimitBlatt"]});
                return false;
            }

            return true;

        }

        private bool _FuelleAnalyseBlatt(string warengruppe)
        {
            // The configuration is looked up again by product group name; with duplicate names the
            // first match is used.
            var config =
                _Konfig.WgruKonfiguration.FirstOrDefault(x => x.Warengruppe == warengruppe);
            if (config == null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error,
                    string.Format(
                        _ResourcenManager["ZurWarengruppeWurdeKeineKonfigurationGefunden"],
                        warengruppe), _ErmittelUserId(), "IPOS");
                _Fehler.Add(new Fehler {
                    Fehlermeldung =
                        string.Format(_ResourcenManager["ZurWarengruppeWurdeKeineKonfigurationGefunden"],
                        warengruppe)});
                return false;
            }
            // Where is evaluated lazily, so both Any and the foreach loop run the filter over the
            // data.
            var analyseWarengruppen =
                _Daten.AnalyseWarengruppen.Where(x => x.Warengruppe == warengruppe);
            // Missing analysis data is only logged as a warning and returns true, so later product
            // groups are still written.
            if (!analyseWarengruppen.Any())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warning,
                    string.Format(
                        _ResourcenManager["ZuWarengruppeWurdenKeineAnalysedatenGefunden"],
                        warengruppe), _ErmittelUserId(), "IPOS");
                //das hier nicht als Fehler anlegen
                return true;
            }
            var analyseBlattname = config.AnalyseBlattname;
            var maxZeilen = config.AnalyseMaxZeilen;
            if (!_Operationen.Init(_ServerParameter, _Konfig.ExcelDatei, analyseBlattname))
            {
                _Operationen.Close();
                _Fehler.Add(new Fehler { Fehlermeldung = _ResourcenManager["FehlerBeiInitialisierenExcelOperationen"] });
                return false;
            }
            try
            {
                // Rows start at StartZeileAnalyseBlatt, and lastRowNr caps them: with start 5 and
                // a maximum of 3, rows 5, 6 and 7 are written before the break.
                var rowNr = _Konfig.StartZeileAnalyseBlatt;
                var lastRowNr = rowNr + maxZeilen;
                foreach (var analyseWarengruppe in analyseWarengruppen)
                {
                    // Column letters come from methods of WarengruAnalyseWertZuSpalte, each
                    // combined with the current row.
                    _Operationen.SchreibeStringInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.Lieferant(), rowNr),
                        analyseWarengruppe.Lieferant);

                    _Operationen.SchreibeDezimalInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.WareneinsatzEkNetto(), rowNr),
                        analyseWarengruppe.WareneinsatzEkNetto);

                    _Operationen.SchreibeDezimalInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.UmsatzMenge(), rowNr),
                        analyseWarengruppe.UmsatzMenge);

                    _Operationen.SchreibeDezimalInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.UmsatzVkWertBrutto(), rowNr),
                        analyseWarengruppe.UmsatzVkWertBrutto);

                    // Gross margin percent is scaled to a fraction, e.g. 40 becomes 0.4.
                    _Operationen.SchreibeDezimalInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.RohertragNettoInProtzent(), rowNr),
                        analyseWarengruppe.RohertragNettoInProtzent / 100);

                    _Operationen.SchreibeDezimalInZelle(
                        string.Format("{0}{1}", _Konfig.WarengruAnalyseWertZuSpalte.BestandMenge(), rowNr),
                        analyseWarengruppe.BestandMenge);

                    rowNr++;
                    // The check runs after writing, so even with a maximum of 0 one row is written
                    // before the loop stops.
                    if (rowNr >= lastRowNr)
                    {
                        break;
                    }
                }
                _Operationen.Close();
            }
            catch (Exception ex)
            {
                var userID = _ErmittelUserId();
                LogSchreiber.SchreibeException(ex, userID, "IPOS");
                _Operationen.Close();
                _Fehler.Add(new Fehler { Fehlermeldung = _ResourcenManager["FehlerBeiFuelleAnalyseblatt"] });
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in this order and throw to SchreibeDaten's catch; the fields are only
        /// assigned after every check passes, so a failed check leaves the values of an earlier
        /// call in place.
        /// </summary>
        private void _PruefParameter(
            ServerParameter serverParameter,
            IELExcelKonfiguration konfig,
            ELDaten daten)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (konfig == null)
            {
                throw new ArgumentNullException("konfig");
            }
            if (string.IsNullOrEmpty(konfig.ExcelDatei))
            {
                throw new ArgumentException("konfig.ExeclDatei");
            }
            if (daten == null)
            {
                throw new ArgumentNullException("daten");
            }
            // Data whose DatenOk returns false is rejected like missing data.
            if (!daten.DatenOk())
            {
                throw new ArgumentException("daten");
            }

            _Konfig = konfig;
            _Daten = daten;
            _ServerParameter = serverParameter;
            // Called after _ServerParameter is assigned so the error texts use the caller's
            // language.
            _SetSpracheFuerResourcen();
        }

        private string _ErmittelUserId()
        {
            // Falls back to "User" when no server parameters have been stored, e.g. when the first
            // call fails validation.
            return _ServerParameter != null ? _ServerParameter.UserId : "User";
        }

        private void _SetSpracheFuerResourcen()
        {
            // The manager is created once and reused; only its culture changes between calls.
            if (_ResourcenManager == null)
            {
                _ResourcenManager = new WinWaResourcenManager();
            }
            if (_ServerParameter != null)
            {
                _ResourcenManager.SetzeKulturAusSprache(_ServerParameter.Sprache);
            }
        }
    }
}
