/*
 * Manages vouchers for the current Mandant: it lists, exports, creates, blocks and unblocks them,
 * and turns filter input into Filterkriterium lists that the mapper runs against the guts_
 * columns. The service operations that return Ergebnis catch every exception and return the
 * Ergebnis built by _BehandleTypedException. Creation has two paths. The normal path builds
 * numbered vouchers from Vorsatz and Startnummer, drops numbers that already exist, optionally
 * appends a random suffix, inserts the rest and reloads them. The web service path lets the mapper
 * return each number. Blocking and unblocking drop vouchers already in the target state, set their
 * fields, save them through the mapper and reload them by key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    /// <summary>
    ///     Implementiert diverse Methoden zur Pflege der Gutscheindaten und Gutscheinarten.
    /// </summary>
    public class GutscheinImplementation : ImplementationenBasis<Gutschein, IGutscheinMapper>, IGutscheinService
    {
        /// <summary>
        /// Length of the random suffix appended to voucher numbers when number extension is on. The
        /// same value strips that suffix from stored numbers and gives the expected length of
        /// extended numbers in the duplicate query, so all three agree only while they share this
        /// constant.
        /// </summary>
        private const int _AnzahlZeichenGutscheinSuffix = 5;
        /// <summary>
        /// Validates creation parameters; any error it reports is turned into an ErgebnisFehler by
        /// _PruefeErzeugenParameter.
        /// </summary>
        private readonly IGutscheineErzeugenParameterPruefung _GutscheineErzeugenParameterPruefung;
        /// <summary>
        /// Produces the PDF export for GutscheineExportieren and returns the file name.
        /// </summary>
        private readonly IGutscheinExportImplementation _GutscheinExportImplementation;
        /// <summary>
        /// Reads configuration options: whether numbers get a suffix, and the number of validity
        /// days used on the web service path.
        /// </summary>
        private readonly IOptiService _OptiService;

        /// <summary>
        /// Passes no mapper to the base and instead stores DatenMapperFabrik.Erzeuge in _Erzeuge.
        /// It also creates concrete helpers for validation, export and options.
        /// </summary>
        public GutscheinImplementation()
            : base(null)
        {
            _Erzeuge = DatenMapperFabrik.Erzeuge<IGutscheinMapper>;
            _GutscheineErzeugenParameterPruefung = new GutscheineErzeugenParameterPruefung();
            _GutscheinExportImplementation = new GutscheinExportImplementation();
            _OptiService = new OptiImplementation();
        }

        /// <summary>
        /// Every collaborator is supplied from outside; unlike the parameterless constructor, this
        /// one does not set _Erzeuge.
        /// </summary>
        public GutscheinImplementation(IGutscheinMapper mapper,
            IGutscheineErzeugenParameterPruefung gutscheineErzeugenParameterPruefung,
            IGutscheinExportImplementation gutscheinExportImplementation, IOptiService optiService)
            : base(mapper)
        {
            _GutscheineErzeugenParameterPruefung = gutscheineErzeugenParameterPruefung;
            _GutscheinExportImplementation = gutscheinExportImplementation;
            _OptiService = optiService;
        }

        /// <summary>
        /// Hands mapper and session factory to the base and creates the same default helpers as the
        /// parameterless constructor.
        /// </summary>
        public GutscheinImplementation(IGutscheinMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _GutscheineErzeugenParameterPruefung = new GutscheineErzeugenParameterPruefung();
            _GutscheinExportImplementation = new GutscheinExportImplementation();
            _OptiService = new OptiImplementation();
        }

        #region IGutscheinService Members

        /// <summary>
        ///     Exportiert die Gutscheindaten im PDF-Format.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="filterParameter">Filterparameter</param>
        /// <returns>Filename</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<string> GutscheineExportieren(ServerParameter serverParameter,
            GutscheinFilterParameter filterParameter)
        {
            try
            {
                // The export helper receives the same criteria that HoleGutscheine uses, built by
                // _ErstelleFilter from the filter parameters.
                var filenamePdf = _GutscheinExportImplementation.Exportiere(serverParameter,
                    _ErstelleFilter(filterParameter));
                // A null or empty file name counts as failure and yields the generic
                // VorgangFehlgeschlagen message.
                if (string.IsNullOrEmpty(filenamePdf))
                {
                    return Ergebnis<string>.Fehlschlag(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"]);
                }

                return Ergebnis<string>.Erfolg(filenamePdf);
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while building the filter, becomes a failed
                // Ergebnis<string>.
                return _BehandleTypedException<string>(serverParameter, ex);
            }
        }

        /// <summary>
        ///     Holt die Gutscheindaten für die im Filterparameter angegebenen Bedingungen ab.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="filterParameter">Filterparameter</param>
        /// <returns>Liste von Gutscheinen</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<Gutschein>> HoleGutscheine(ServerParameter serverParameter,
            GutscheinFilterParameter filterParameter)
        {
            try
            {
                // The mapper has to be prepared before Mapper is read below, so this call comes
                // first.
                _ErstelleBenoetigtenMapper(serverParameter);

                var kriterien = _ErstelleFilter(filterParameter);

                // The criteria list may be empty when no filter field is set; then this method
                // adds no restriction of its own.
                var liste = Mapper.HoleAlleFuerFilter(serverParameter, kriterien);

                return Ergebnis<ObservableCollection<Gutschein>>.Erfolg(liste);
            }
            catch (Exception ex)
            {
                return _BehandleTypedException<ObservableCollection<Gutschein>>(serverParameter, ex);
            }
        }


        /// <summary>
        ///     Erstellt die Gutschein(e).
        /// </summary>
        /// <remarks>Es werden i.d.R mehr als 1 Gutschein angelegt.</remarks>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        /// <returns><see cref="Ergebnis{T}" />ObservableCollection<<see cref="Gutschein" />></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<Gutschein>> ErzeugeGutscheine(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter, bool webService)
        {
            // webService false numbers vouchers from Vorsatz and Startnummer and checks for
            // duplicates. webService true lets the mapper produce each number.
            if (!webService)
            {
                return _ErzeugeGutscheine(serverParameter, erzeugenParameter);
            }
            return _ErzeugeGutscheinFuerWebservice(serverParameter, erzeugenParameter);
        }

        /// <summary>
        ///     Erstellt die Gutschein(e) für den WebService
        /// </summary>
        /// <remarks>Es werden i.d.R mehr als 1 Gutschein angelegt.</remarks>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        /// <returns><see cref="Ergebnis{T}" />ObservableCollection<<see cref="Gutschein" />></returns>
        private Ergebnis<ObservableCollection<Gutschein>> _ErzeugeGutscheinFuerWebservice(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter)
        {
                try
                {
                    // Validation runs before the mapper is created or any data is written; a
                    // thrown ErgebnisFehler ends up in the catch block below.
                    _PruefeErzeugenParameter(erzeugenParameter);

                    _ErstelleBenoetigtenMapper(serverParameter);

                    // This overload also derives GueltigBis from the configured day count but,
                    // unlike the other overload, leaves KeyFili as passed.
                    _ErgaenzeErzeugenParameter(serverParameter, erzeugenParameter);

                    // Vouchers for sale start as AusgestellFuerVerkauf; all others get status
                    // Verkauft straight away.
                    var status = erzeugenParameter.FuerVerkauf ? (byte) GutscheinStatus.AusgestellFuerVerkauf : (byte) GutscheinStatus.Verkauft;

                    var gutscheine = new ObservableCollection<Gutschein>();

                    for (var i = 0; i < erzeugenParameter.Anzahl; i++)
                    {
                        // The number starts empty and NummerErweitert is true, because the number
                        // comes back from the mapper call below.
                        var gutschein = _ErzeugeNeuenGutschein(serverParameter, erzeugenParameter, string.Empty,
                            erzeugenParameter.FuerVerkauf, status, true);

                        // One mapper call per voucher, each with a freshly generated suffix. For
                        // example, Anzahl 3 means three calls and three suffixes. This path does
                        // not run the duplicate check used by _ErzeugeGutscheine.
                        gutschein.Nummer = Mapper.ErzeugeNeuenGutscheinFuerWebService(serverParameter, gutschein,
                            ErzeugeGutscheinnummernSuffix());

                        gutscheine.Add(gutschein);
                    }

                    // The vouchers are returned as built here, with the numbers returned by the
                    // mapper, and are not reloaded.
                    return Ergebnis<ObservableCollection<Gutschein>>.Erfolg(gutscheine);
                }
                catch (Exception ex)
                {
                    return _BehandleTypedException<ObservableCollection<Gutschein>>(serverParameter, ex);
                }            
        }

        /// <summary>
        ///     Erstellt die Gutschein(e).
        /// </summary>
        /// <remarks>Es werden i.d.R mehr als 1 Gutschein angelegt.</remarks>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        /// <returns><see cref="Ergebnis{T}" />ObservableCollection<<see cref="Gutschein" />></returns>
        private Ergebnis<ObservableCollection<Gutschein>> _ErzeugeGutscheine(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter)
        {

                try
                {
                    // Validation comes first so that invalid input throws before any query runs.
                    _PruefeErzeugenParameter(erzeugenParameter);

                    _ErstelleBenoetigtenMapper(serverParameter);

                    // Fills a missing GueltigVon with the start of today and a missing KeyFili
                    // with 0; GueltigBis stays as passed.
                    _ErgaenzeErzeugenParameter(erzeugenParameter);

                    // The option decides whether suffixes are appended below and is also stored on
                    // each voucher as NummerErweitert.
                    var nummerErweitern = _OptiService.HoleBoolWert(serverParameter, OptiBoolKeys.GutscheinenummernErweitern);

                    // Builds Anzahl vouchers numbered consecutively from Startnummer, zero-padded
                    // to a common width.
                    var listeGutscheine = _ErstelleGutscheinListe(serverParameter, erzeugenParameter, nummerErweitern);

                    // Removes vouchers whose number already exists for this Mandant, whether it is
                    // stored with or without a suffix.
                    var erstellbareGutscheine = _ErmittleErstellbareGutscheine(serverParameter, listeGutscheine);

                    // When every requested number is already taken, the call fails with a message
                    // and nothing is inserted.
                    if (!erstellbareGutscheine.Any())
                    {
                        return Ergebnis<ObservableCollection<Gutschein>>.Fehlschlag(
                            StaticsResourcen.Resourcen["Gutscheine_GutscheinnummernExistierenBereits"]);
                    }

                // Suffixes are added only after the duplicate check, because that check compares
                // unsuffixed numbers with stored numbers whose suffix has been stripped.
                if (nummerErweitern)
                {
                    _ErgaenzeGutscheinnummernUmSuffix(erstellbareGutscheine);
                }

                    // All remaining vouchers are inserted in one mapper call.
                    Mapper.ErzeugeNeueGutscheine(serverParameter, erstellbareGutscheine);

                    // Reloads the inserted vouchers so the caller receives the stored rows rather
                    // than the objects built here.
                    return _LadeGutscheineFuer(serverParameter, erstellbareGutscheine);
                }
                catch (Exception ex)
                {
                    return _BehandleTypedException<ObservableCollection<Gutschein>>(serverParameter, ex);
                }
            
        }

        /// <summary>
        ///     Prüft den Gutscheine Erzeugen Parameter.
        /// </summary>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        private void _PruefeErzeugenParameter(GutscheineErzeugenParameter erzeugenParameter)
        {
            var fehlerObjekt = _GutscheineErzeugenParameterPruefung.FuehrePruefungenDurch(erzeugenParameter);
            if (fehlerObjekt.HatFehler())
            {
                // The error object travels inside the exception, so the caller's catch block can
                // turn it into the failed result.
                throw new ErgebnisFehler(fehlerObjekt);
            }
        }

        /// <summary>
        ///     Ergänzt die Gutscheinnummern um ein 5-stelliges alphanumerisches Suffix.
        /// </summary>
        /// <param name="erstellbareGutscheine">Erstellbare Gutscheine</param>
        private void _ErgaenzeGutscheinnummernUmSuffix(IEnumerable<Gutschein> erstellbareGutscheine)
        {
            // Each voucher gets its own suffix, so vouchers keep distinct numbers even with the
            // same base. For example, base GS042 with suffix a3F9c becomes GS042a3F9c.
            erstellbareGutscheine.Each(x => { x.Nummer = x.Nummer + ErzeugeGutscheinnummernSuffix(); });
        }

        /// <summary>
        ///     Erzeugt ein 5-stelliges alphanumerisches Suffix.
        /// </summary>
        /// <returns>Suffix</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public string ErzeugeGutscheinnummernSuffix()
        {
            // Uses the hex characters of a new Guid in format N (32 characters, no hyphens), cut
            // by Left to the suffix length.
            var zufallszahl = Guid.NewGuid().ToString("N").Left(_AnzahlZeichenGutscheinSuffix);

            var gutscheinnummernSuffix = new StringBuilder();
            // A new Random is created on each call and used only to choose the case of each
            // character.
            var zufallszahlGenerator = new Random();
            for (var i = 0; i < zufallszahl.Length; i++)
            {
                var zeichen = zufallszahl[i].ToString(CultureInfo.InvariantCulture);
                // Each character is upper-cased with a one-in-two chance. Digits are unaffected,
                // so only the letters a to f vary; for example, 4b7e1 can become 4B7e1.
                gutscheinnummernSuffix.Append(zufallszahlGenerator.Next(0, 2) == 1 ? zeichen.ToUpper() : zeichen);
            }

            return gutscheinnummernSuffix.ToString();
        }

        /// <summary>
        ///     Lädt die erstellbaren Gutscheine in derselben Reihenfolge wie bei Serverseitigem Erstellen.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="zuLadendeGutscheine">Erstellbare Gutscheine</param>
        /// <returns>Ergebnis</returns>
        private Ergebnis<ObservableCollection<Gutschein>> _LadeGutscheineFuer(ServerParameter serverParameter,
            ObservableCollection<Gutschein> zuLadendeGutscheine)
        {
            // The criteria span the first to the last number in list order, so the query can also
            // return stored vouchers that were not part of this creation.
            var kriterien = _ErstelleFilterParameterNachNeuanlage(zuLadendeGutscheine);

            var gutscheine = Mapper.HoleAlleFuerFilter(serverParameter, kriterien, -1);

            // Exact number matching in memory keeps only the vouchers just created; they keep the
            // order in which the mapper returned them.
            var erstellteGutscheine =
                gutscheine.Where(
                    g => { return zuLadendeGutscheine.Any(v => v.Nummer == g.Nummer); });

            return Ergebnis<ObservableCollection<Gutschein>>.Erfolg(new ObservableCollection<Gutschein>(erstellteGutscheine));
        }

        /// <summary>
        ///     Ermittelt die erstellbaren Gutscheine.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Zu erstellende Gutscheine</param>
        /// <returns>Erstellbare Gutscheine</returns>
        private ObservableCollection<Gutschein> _ErmittleErstellbareGutscheine(ServerParameter serverParameter,
            ObservableCollection<Gutschein> listeGutscheine)
        {
            // Fetches candidate rows whose number could collide with one of the requested numbers.
            var vorhandeneGutscheine = _ErmittleVorhandeneGutscheine(serverParameter, listeGutscheine);

            // With no candidates, the input collection itself is returned rather than a copy.
            if (!vorhandeneGutscheine.Any())
            {
                return listeGutscheine;
            }

            // Extended numbers are cut back to their base by dropping the last
            // _AnzahlZeichenGutscheinSuffix characters. For example, stored GS042a3F9c yields
            // GS042, which then blocks a new GS042.
            var listeVorhandeneGutscheinnummernOhneSuffix =
                vorhandeneGutscheine.Where(x => x.NummerErweitert).Select(x => x.Nummer.Left(x.Nummer.Length - _AnzahlZeichenGutscheinSuffix)).ToList();
            // Stored numbers without a suffix are compared as they are.
            listeVorhandeneGutscheinnummernOhneSuffix.AddRange(vorhandeneGutscheine.Where(x => !x.NummerErweitert).Select(x => x.Nummer));

            // A requested voucher remains only if its number differs from every collected base
            // number; the comparison is exact, case-sensitive string equality.
            return
                new ObservableCollection<Gutschein>(
                    listeGutscheine.Where(g => listeVorhandeneGutscheinnummernOhneSuffix.All(v => v != g.Nummer)));
        }

        /// <summary>
        ///     Entsperrt die Gutscheine.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Zu entsperrende Gutscheine</param>
        /// <returns>Ergebnis</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<IList<Gutschein>> GutscheineEntsperren(ServerParameter serverParameter,
            IList<Gutschein> listeGutscheine)
        {
            try
            {
                // Only vouchers currently Gesperrt are kept. If none remain, the call fails and
                // returns the empty list together with the message.
                listeGutscheine = _EntferneBereitsEntsperrteGutscheine(listeGutscheine);
                if (!listeGutscheine.HatElemente())
                {
                    return Ergebnis<IList<Gutschein>>.Fehlschlag(
                        StaticsResourcen.Resourcen["Gutscheine_EsWurdenBereitsAlleGutscheineEntsperrt"],
                        listeGutscheine);
                }

                _ErstelleBenoetigtenMapper(serverParameter);

                // The fields are set on the vouchers before the same list is passed to
                // Mapper.GutscheineEntsperren.
                _AendereZuEntsperrendeGutscheinWerte(serverParameter, listeGutscheine.ToList());

                Mapper.GutscheineEntsperren(serverParameter, listeGutscheine);

                // Reloads by Mandant and the keys of the changed vouchers, so the result shows the
                // stored state after the update.
                var kriterien = _ErstelleGutscheineFilterParameter(serverParameter, listeGutscheine);

                var gesperrteGutscheine = HoleAlleFuerFilter(serverParameter, kriterien);

                return Ergebnis<IList<Gutschein>>.Erfolg(gesperrteGutscheine);
            }
            catch (Exception ex)
            {
                return _BehandleTypedException<IList<Gutschein>>(serverParameter, ex);
            }
        }

        /// <summary>
        ///     Sperrt die Gutscheine.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Zu sperrende Gutscheine</param>
        /// <returns>Ergebnis</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<IList<Gutschein>> GutscheineSperren(ServerParameter serverParameter,
            IList<Gutschein> listeGutscheine)
        {
            try
            {
                // Vouchers that are already Gesperrt are dropped; if none remain, the call fails
                // with the matching message.
                listeGutscheine = _EntferneBereitsGesperrteGutscheine(listeGutscheine);
                if (!listeGutscheine.HatElemente())
                {
                    return Ergebnis<IList<Gutschein>>.Fehlschlag(
                        StaticsResourcen.Resourcen["Gutscheine_EsWurdenBereitsAlleGutscheineGesperrt"],
                        listeGutscheine);
                }

                _ErstelleBenoetigtenMapper(serverParameter);

                // Sets status Gesperrt, the current time and the editor on each voucher before
                // saving.
                _AendereZuSperrendeGutscheinWerte(serverParameter, listeGutscheine, (byte) GutscheinStatus.Gesperrt);

                Mapper.GutscheineSperren(serverParameter, listeGutscheine);

                var kriterien = _ErstelleGutscheineFilterParameter(serverParameter, listeGutscheine);

                // Reloads the blocked vouchers by Mandant and key, as in GutscheineEntsperren.
                var gesperrteGutscheine = HoleAlleFuerFilter(serverParameter, kriterien);

                return Ergebnis<IList<Gutschein>>.Erfolg(gesperrteGutscheine);
            }
            catch (Exception ex)
            {
                return _BehandleTypedException<IList<Gutschein>>(serverParameter, ex);
            }
        }

        /// <summary>
        ///     Entfernt Gutscheine, welche bereits entsperrt sind.
        /// </summary>
        /// <param name="listeGutscheine">Gutscheine</param>
        private List<Gutschein> _EntferneBereitsEntsperrteGutscheine(IEnumerable<Gutschein> listeGutscheine)
        {
            // Keeps only vouchers whose status is Gesperrt, whatever else is set on them.
            return listeGutscheine.Where(gutschein => gutschein.GutscheinStatus == (byte) GutscheinStatus.Gesperrt).ToList();
        }

        /// <summary>
        ///     Entfernt Gutscheine, welche bereits gesperrt sind.
        /// </summary>
        /// <param name="listeGutscheine">Gutscheine</param>
        private static IList<Gutschein> _EntferneBereitsGesperrteGutscheine(IEnumerable<Gutschein> listeGutscheine)
        {
            // Keeps every voucher whose status is anything other than Gesperrt.
            return listeGutscheine.Where(gutschein => gutschein.GutscheinStatus != (byte) GutscheinStatus.Gesperrt)
                .ToList();
        }

        /// <summary>
        ///     Erstellt zu ladene Gutscheine FilterParameter nach Neuanlage.
        /// </summary>
        /// <param name="listeGutscheine">Liste der Gutscheine</param>
        /// <returns>Filterparameter</returns>
        private static List<Filterkriterium> _ErstelleFilterParameterNachNeuanlage(
            IEnumerable<Gutschein> listeGutscheine)
        {
               // Needs at least one voucher, because the single-number branch reads
               // listeGutscheinnummern[0]; _ErzeugeGutscheine reaches this call only after Any
               // returned true.
               var kriterien = new List<Filterkriterium>();

            var listeGutscheinnummern = listeGutscheine.Select(gutschein => gutschein.Nummer).ToList();

            // Several numbers use a Between on the first and last number. Numbers from
            // _ErstelleGutscheinListe share one zero-padded width, so string order matches numeric
            // order.
            if (listeGutscheinnummern.Count > 1)
            {
                var von = listeGutscheinnummern.First();
                var bis = listeGutscheinnummern.Last();

                var betweenWerte = new [] {von, bis};


                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Between, "guts_nummer", betweenWerte));

                // The length condition keeps out longer numbers inside the string range. For
                // example, GS001 to GS100 covers GS050 but not GS1000.
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "LEN(guts_nummer)", listeGutscheinnummern[0].Length));
            }
            else
            {
                // A single number is matched exactly.
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_nummer", listeGutscheinnummern[0]));
            }

            return kriterien;
        }

        /// <summary>
        ///     Erstellt Gutscheine FilterParameter.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Liste der Gutscheine</param>
        /// <returns>Collection von Filterparameter</returns>
        private List<Filterkriterium> _ErstelleGutscheineFilterParameter(ServerParameter serverParameter,
            IEnumerable<Gutschein> listeGutscheine)
        {
                // The keys are joined with comma and space into one string for SelectIn; for
                // example, keys 5, 9 and 12 give 5, 9, 12.
                var gutscheinKeys = listeGutscheine.Select(gutschein => gutschein.KeyGuts).ToList();

            // The Mandant condition limits the key match to the current client.
            var kriterien = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_mandant", serverParameter.Mandant),            
                Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.SelectIn, "guts_key_guts", string.Join(", ", gutscheinKeys)),                
            };

            return kriterien;
        }

        /// <summary>
        ///     Ändert die Zu entsperrenden Gutscheine Werte.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Liste der zu ändernden Gutscheine</param>
        private void _AendereZuEntsperrendeGutscheinWerte(ServerParameter serverParameter,
            List<Gutschein> listeGutscheine)
        {
            // Unblocking restores Verkauft when a sale date exists, otherwise
            // AusgestellFuerVerkauf.
            listeGutscheine.ForEach(gutschein =>
            {
                gutschein.GutscheinStatus = gutschein.Verkauft.HasValue
                    ? (byte) GutscheinStatus.Verkauft
                    : (byte) GutscheinStatus.AusgestellFuerVerkauf;
                // The block date and the blocking editor are reset (null and 0).
                gutschein.Gesperrt = null;
                gutschein.GesperrtVon = 0;
                gutschein.Aktion = (byte) GutscheinAktion.Entsperren;
                // Aktion Entsperren and ElementStatus.Geaendert mark each voucher as changed by an
                // unblock.
                gutschein.Status = ElementStatus.Geaendert;
            });
        }

        /// <summary>
        ///     Ändert die Zu sperrenden Gutscheine Werte.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Liste der zu ändernden Gutscheine</param>
        /// <param name="neuerStatus">neue Gutscheinstatus</param>
        private void _AendereZuSperrendeGutscheinWerte(ServerParameter serverParameter,
            IEnumerable<Gutschein> listeGutscheine, byte neuerStatus)
        {
            foreach (var gutschein in listeGutscheine)
            {
                gutschein.GutscheinStatus = neuerStatus;
                // The block date is the server's local time.
                gutschein.Gesperrt = DateTime.Now;
                // The editor recorded as blocker comes from the server parameters of this call.
                gutschein.GesperrtVon = serverParameter.Editor;
                gutschein.Aktion = (byte) GutscheinAktion.Sperren;
                gutschein.Status = ElementStatus.Geaendert;
            }
        }

        /// <summary>
        ///     Ergänzt den Gutscheine Erzeugen Parameter.
        /// </summary>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        private void _ErgaenzeErzeugenParameter(GutscheineErzeugenParameter erzeugenParameter)
        {
            // A missing start date becomes the start of the current day; the end date is not set
            // here.
            if (!erzeugenParameter.GueltigVon.HasValue)
            {
                erzeugenParameter.GueltigVon = DateTime.Now.SetzeZeitAufTagesAnfang();
            }

            if (!erzeugenParameter.KeyFili.HasValue)
            {
                // A missing branch key is stored as 0.
                erzeugenParameter.KeyFili = 0;
            }
        }

        /// <summary>
        ///     Ergänzt den Gutscheine Erzeugen Parameter.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        private void _ErgaenzeErzeugenParameter(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter)
        {
            if (!erzeugenParameter.GueltigVon.HasValue)
            {
                erzeugenParameter.GueltigVon = DateTime.Now.SetzeZeitAufTagesAnfang();
            }

            // After the step above GueltigVon always has a value, so a missing GueltigBis is
            // always filled. It becomes GueltigVon plus the configured number of days; for
            // example, 30 gives the start of the day thirty days later.
            if (!erzeugenParameter.GueltigBis.HasValue && erzeugenParameter.GueltigVon != null)
            {
                // The day count comes from the options service for the current server parameters.
                var optiWertInTagen = _OptiService.HoleIntWert(serverParameter, OptiIntegerKeys.GutscheinTageGueltigkeitWennVonDatumBekannt);
                var gueltigBisDatum = erzeugenParameter.GueltigVon.Value;
                erzeugenParameter.GueltigBis = gueltigBisDatum.AddDays(optiWertInTagen);
            }
        }

        /// <summary>
        ///     Ermittelt die bereits vorhandenen Gutscheine.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="listeGutscheine">Liste der zu erstellenden Gutscheine</param>
        /// <returns>Collection von Gutscheine</returns>
        private ObservableCollection<Gutschein> _ErmittleVorhandeneGutscheine(ServerParameter serverParameter,
            IEnumerable<Gutschein> listeGutscheine)
        {
               // listeGutscheinnummern.First() is used below, so this method needs at least one
               // number.
               var listeGutscheinnummern = listeGutscheine.Select(gutschein => gutschein.Nummer).ToList();

            var kriterien = new List<Filterkriterium>() { };

            // Every candidate query is limited to the current Mandant.
            kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_mandant", serverParameter.Mandant));

            // With several numbers, two groups are added. One covers unsuffixed numbers of the
            // same length within the first-to-last range. The other covers suffixed numbers whose
            // length is larger by the suffix length and whose part before the suffix lies in that
            // range.
            if (listeGutscheinnummern.Count > 1)
            {
                var von = listeGutscheinnummern.First();
                var bis = listeGutscheinnummern.Last();

                var nummerVon = new object[] {von, bis};

                // The conditions inside each group are tagged UND, and the group itself is tagged
                // ODER.
                kriterien.Add(
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            FilterListe = new List<Filterkriterium>()
                                {
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich,
                                        "guts_nummer_erweitert", false),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "LEN(guts_nummer)",
                                        listeGutscheinnummern.First().Length),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Between, "guts_nummer",
                                        nummerVon)
                                }
                        });


                // LEFT(guts_nummer, LEN(guts_nummer) - 5) strips the suffix in the database. For
                // example, stored GS042a3F9c has length 10 for a base length of 5, and its left
                // five characters GS042 are compared with the range.
                kriterien.Add(
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            FilterListe = new List<Filterkriterium>()
                                {
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich,
                                        "guts_nummer_erweitert", true),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "LEN(guts_nummer)",
                                        listeGutscheinnummern.First().Length + _AnzahlZeichenGutscheinSuffix),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Between,
                                        string.Format("LEFT(guts_nummer, LEN(guts_nummer) - {0})",
                                            _AnzahlZeichenGutscheinSuffix), nummerVon)
                                }
                        });
            }
            else
            {
                // With one number, only the extension flag and the length are checked, so every
                // stored voucher of matching length is returned. The exact comparison happens in
                // _ErmittleErstellbareGutscheine.
                kriterien.Add(
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            FilterListe = new List<Filterkriterium>()
                                {
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich,
                                        "guts_nummer_erweitert", false),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "LEN(guts_nummer)",
                                        listeGutscheinnummern.First().Length)
                                }
                        });

                // Suffixed candidates for a single number must be longer by exactly the suffix
                // length.
                kriterien.Add(
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            FilterListe = new List<Filterkriterium>()
                                {
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich,
                                        "guts_nummer_erweitert", true),
                                    Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich,
                                        "LEN(guts_nummer)",
                                        listeGutscheinnummern[0].Length + _AnzahlZeichenGutscheinSuffix)
                                }
                        });
            }            

            // Returns candidates only; the caller decides in memory which of them really collide.
            return Mapper.HoleAlleFuerFilter(serverParameter, kriterien, -1);
        }

        /// <summary>
        ///     Erstellt die Gutscheine.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        /// <param name="nummerErweitern">Nummer erweitern</param>
        /// <returns>Collection vons Gutscheine</returns>
        private ObservableCollection<Gutschein> _ErstelleGutscheinListe(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter, bool nummerErweitern)
        {
                var gutscheine = new ObservableCollection<Gutschein>();

            var prefix = "";
            // The format string has as many zeros as the highest number has digits. For example,
            // Startnummer 8 with Anzahl 3 ends at 10, so the format is 00 and the numbers are 08,
            // 09, 10.
            var gutscheinnummernSuffix = prefix.PadLeft((erzeugenParameter.Startnummer + erzeugenParameter.Anzahl - 1).ToString("").Length, '0');
            // The same status is used for every voucher in the batch.
            var status = erzeugenParameter.FuerVerkauf
                ? (byte) GutscheinStatus.AusgestellFuerVerkauf
                : (byte) GutscheinStatus.Verkauft;
            for (var i = 0; i < erzeugenParameter.Anzahl; i++)
            {
                // Vorsatz is put in front unchanged: Vorsatz GS gives GS08, and a null Vorsatz
                // adds nothing to the string.
                var neueGutscheinnummer = erzeugenParameter.Vorsatz + (erzeugenParameter.Startnummer + i).ToString(gutscheinnummernSuffix);
                // The option value is stored on each voucher here, while the suffix itself is
                // appended later in _ErzeugeGutscheine.
                gutscheine.Add(_ErzeugeNeuenGutschein(serverParameter, erzeugenParameter, neueGutscheinnummer,
                    erzeugenParameter.FuerVerkauf, status, nummerErweitern));

            }

            return gutscheine;
        }

        /// <summary>
        ///     Erzeugt den neuen Gutschein.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="erzeugenParameter">Erstellungsparameter</param>
        /// <param name="neueGutscheinnummer">Gutscheinnummer</param>
        /// <param name="fuerVerkauf">Fur verkauf</param>
        /// <param name="gutscheinStatus">Gutscheinstatus</param>
        /// <param name="nummerErweitert">Nummer erweitert</param>
        /// <returns>Gutscheine</returns>
        private Gutschein _ErzeugeNeuenGutschein(ServerParameter serverParameter,
            GutscheineErzeugenParameter erzeugenParameter, string neueGutscheinnummer, bool fuerVerkauf,
            byte gutscheinStatus, bool nummerErweitert)
        {
            // Copies the creation parameters onto a new voucher with Aktion Neu and
            // ElementStatus.Neu. The creating editor comes from serverParameter and the creation
            // date from ErstelltAm.
            var gutschein = new Gutschein
            {
                Mandant = serverParameter.Mandant,
                BetragErstellt = erzeugenParameter.BetragErstellt,
                GutscheinArtBezeichnung = erzeugenParameter.GutscheinArtBezeichnung,
                GutscheinArt = erzeugenParameter.KeyGuta,
                Vorsatz = erzeugenParameter.Vorsatz,
                Nummer = neueGutscheinnummer,
                KeyFili = erzeugenParameter.KeyFili,
                KassKasse = erzeugenParameter.KassKasse,
                GueltigVon = erzeugenParameter.GueltigVon,
                GueltigBis = erzeugenParameter.GueltigBis,
                FuerVerkauf = fuerVerkauf,
                GutscheinStatus = gutscheinStatus,
                Erzeugt = erzeugenParameter.ErstelltAm,
                ErzeugtVon = serverParameter.Editor,
                Bemerkung = erzeugenParameter.Bemerkung,
                Aktion = (byte) GutscheinAktion.Neu,
                NummerErweitert = nummerErweitert,
                Status = ElementStatus.Neu
            };

            // When a customer key is given, the voucher is recorded as sold to that customer at
            // ErstelltAm, with the key stored as text in VerkauftAn. The status passed in is not
            // changed.
            if (erzeugenParameter.KeyKund != null)
            {
                gutschein.VerkauftAn = erzeugenParameter.KeyKund.ToString();
                gutschein.Verkauft = erzeugenParameter.ErstelltAm;
            }

            return gutschein;
        }

        /// <summary>
        ///     Erstellt den Filter für die Filterkriterien.
        /// </summary>
        /// <param name="filterParameter">Filterparameter</param>
        /// <returns>Collection von Filterkriterien</returns>
        private static List<Filterkriterium> _ErstelleFilter(GutscheinFilterParameter filterParameter)
        {
            // Each filter field that is set adds one condition; with nothing set, the list stays
            // empty.
            var kriterien = new List<Filterkriterium>();

            // The number filter is a prefix search: input 12 matches 12, 123 and 12ab.
            if (!string.IsNullOrEmpty(filterParameter.Nummer))
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Like, "guts_nummer",
                    filterParameter.Nummer + "%"));
            }


            // Status 0 means no status restriction.
            if (filterParameter.Status > 0)
            {
                // Abgelaufen is not a stored status. It is expressed as sold or issued for sale,
                // with GueltigBis before today.
                if (filterParameter.Status == (byte) AnzeigeGutscheinStatus.Abgelaufen)
                {
                    // Both status values are joined into one comma-separated string for SelectIn.
                    kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.SelectIn, "guts_status",  (byte) GutscheinStatus.Verkauft + ", " + (byte) GutscheinStatus.AusgestellFuerVerkauf));
                    kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.KleinerAls, "guts_gueltig_bis", DateTime.Now.Date));
                }
                else if (filterParameter.Status == (byte)AnzeigeGutscheinStatus.AusgestelltVerkauft || filterParameter.Status == (byte)AnzeigeGutscheinStatus.Verwendet || filterParameter.Status == (byte)AnzeigeGutscheinStatus.Gesperrt)
                {
                    // For these display states, the stored status must equal the chosen value and
                    // the voucher must still be valid: GueltigBis today or later, or no end date
                    // at all.
                    kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_Status", filterParameter.Status));
                    // The date condition and the null condition inside this group are both tagged
                    // ODER, so meeting one of them is enough.
                    var oderListe = new Filterkriterium
                    {
                        FilterListe = new List<Filterkriterium>()
                            {
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.GroesserGleich, "guts_gueltig_bis", DateTime.Now.Date), 
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.IstNull, "guts_gueltig_bis", string.Empty)
                            }
                    };
                    kriterien.Add(oderListe);
                }
                else
                {
                    // Any other status value is compared directly, with no validity condition.
                    kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_Status", filterParameter.Status));
                }
            }

            // Voucher type is filtered only when a key is given.
            if (filterParameter.KeyGuta != null)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_key_guta", filterParameter.KeyGuta));
            }

            // The customer matches whether the voucher was sold to them or redeemed by them.
            if (filterParameter.KundKund != null)
            {
                kriterien.Add(
                    new Filterkriterium
                    {
                        FilterListe = new List<Filterkriterium>()
                            {
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "guts_verkauft_an", filterParameter.KundKund),
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "guts_eingeloest_von", filterParameter.KundKund)
                            }
                    });
            }

            if (filterParameter.BetragErstellt.HasValue)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "guts_betrag_erstellt", filterParameter.BetragErstellt));
            }

            // The branch matches either the issuing branch or the redeeming branch.
            if (filterParameter.KeyFili.HasValue)
            {
                kriterien.Add(
                    new Filterkriterium
                    {
                        FilterListe = new List<Filterkriterium>()
                            {
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "guts_key_fili", filterParameter.KeyFili),
                                Filterkriterium.FilterkriteriumFuer(Filtertyp.ODER, Operator.Gleich, "guts_key_fili_eingeloest", filterParameter.KeyFili)
                            }
                    });
            }

            if (filterParameter.NurMitWertGroesser0)
            {
                // The remaining value is computed in the database as created amount minus redeemed
                // amount and must be positive.
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.GroesserAls, "(guts_betrag_erstellt - guts_betrag_eingeloest)", 0));
            }

            // Date bounds cover whole days: from the start of the from-day to the end of the
            // to-day, both inclusive.
            if (filterParameter.AusgestelltDatumVon.HasValue)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.GroesserGleich, "guts_erzeugt", filterParameter.AusgestelltDatumVon.Value.SetzeZeitAufTagesAnfang()));
            }

            if (filterParameter.AusgestelltDatumBis.HasValue)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.KleinerGleich, "guts_erzeugt", filterParameter.AusgestelltDatumBis.Value.SetzeZeitAufTagesEnde()));
            }

            // Redemption dates use the same whole-day bounds as the issue dates above.
            if (filterParameter.EingeloestDatumVon.HasValue)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.GroesserGleich, "guts_eingeloest", filterParameter.EingeloestDatumVon.Value.SetzeZeitAufTagesAnfang()));
            }

            if (filterParameter.EingeloestDatumBis.HasValue)
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.KleinerGleich, "guts_eingeloest", filterParameter.EingeloestDatumBis.Value.SetzeZeitAufTagesEnde()));
            }

            return kriterien;
        }

        #endregion
    }
}
