/*
 * Handles colour records for a service layer on top of a generic mapper-backed base class, adding
 * length-based queries, lookup of a configured standard colour and creation of unsaved new
 * colours. Saving goes through the base class first. If that save reports no errors, a newly
 * created colour whose code has at least two characters triggers a stored-procedure hierarchy
 * check, but only when a boolean option is switched on. The option service is shared by the
 * standard-colour lookup and both save paths, and InitialisiereImplementation passes the database
 * access on to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend.Sp;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Klasse FarbImplementation von der Basisklasse ImplementationenBasis des Namespaces Implementationen
    /// </summary>
    public class FarbImplementation : ImplementationenBasis<Farb, IFarbMapper>, IFarbService
    {
        /// <summary>
        /// Option number whose string value is used as the colour code of the standard colour in
        /// HoleStandardFarbe.
        /// </summary>
        private const int _OptionsnummerFuerStandardfarbe = 33;
        /// <summary>
        /// Option number read as a boolean (default false) that decides whether saving new colours
        /// runs the hierarchy check.
        /// </summary>
        private const int _OptionsnummerFuerFarbhierarchie = 512;

        /// <summary>
        /// Read by HoleStandardFarbe, Speichere, SpeichereListe and _PruefeFarbhierarchie, and
        /// initialised together with the base in InitialisiereImplementation.
        /// </summary>
        private readonly IOptiService _OptiImplementation;
        private readonly ISpAusfuehrerCheckFarbhierarchie _SpAusfuehrerCheckFarbhierarchie;
        private readonly IWinWaResourcenManager _WinWaResourcenManager;

        /// <summary>
        /// Erstellt eine neue instanz der Klasse FarbImplementation
        /// </summary>
        public FarbImplementation()
            : this(DatenMapperFabrik.Erzeuge<IFarbMapper>(),
                new OptiImplementation(),
                new SpAusfuehrerCheckFarbhierarchie(),
                new WinWaResourcenManager())
        {
            // The chained constructor has already set all three fields; this line replaces only
            // the option service with another new OptiImplementation.
            _OptiImplementation = new OptiImplementation();
        }

        /// <summary>
        /// Erstellt eine neue instanz der Klasse FarbImplementation
        /// </summary>
        /// <param name="mapper">Der Mapper.</param>
        public FarbImplementation(IFarbMapper mapper)
            : this(mapper, new OptiImplementation(), new SpAusfuehrerCheckFarbhierarchie(), new WinWaResourcenManager())
        {
        }

        /// <summary>
        /// Erstellt eine neue instanz der Klasse FarbImplementation
        /// </summary>
        public FarbImplementation(
            IFarbMapper mapper,
            IOptiService optiImplementation,
            ISpAusfuehrerCheckFarbhierarchie spAusfuehrerCheckFarbhierarchie,
            IWinWaResourcenManager winWaResourcenManager)
            : base(mapper)
        {
            _OptiImplementation = optiImplementation;
            _SpAusfuehrerCheckFarbhierarchie = spAusfuehrerCheckFarbhierarchie;
            _WinWaResourcenManager = winWaResourcenManager;
        }

        /// <summary>
        /// Erstellt eine neue instanz der Klasse FarbImplementation
        /// </summary>
        public FarbImplementation(
            IFarbMapper mapper,
            IDbSessionFactory sessionFactory,
            IOptiService optiImplementation)
            : base(mapper, sessionFactory)
        {
            // This path hands the session factory to the base, while the hierarchy executor and
            // resource manager are created here rather than injected.
            _OptiImplementation = optiImplementation;
            _SpAusfuehrerCheckFarbhierarchie = new SpAusfuehrerCheckFarbhierarchie();
            _WinWaResourcenManager = new WinWaResourcenManager();
        }

        /// <summary>
        /// Holt einstellige Farben.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Die Farben die den Kriterien genügen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Farb> HoleAlleEinstellig(ServerParameter parameter)
        {
            var filter = new List<Filterkriterium>();
            // Filters on the SQL length of the colour code, so a one-character code such as "R"
            // matches and "RT" does not.
            filter.Add(new Filterkriterium { Operator = "=", Wert = 1, Tabellenfeld = "LEN(farb_farbe)", Filtertyp = Filtertyp.FilterTypAnd });
            return HoleAlleFuerFilter(parameter, filter);

        }
        /// <summary>
        /// Holt zweistellige Farben.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Die Farben die den Kriterien genügen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Farb> HoleAlleZweistellig(ServerParameter parameter)
        {
            var filter = new List<Filterkriterium>();
            // Same length filter with value 2, so "RT" matches while "R" or "RTB" do not.
            filter.Add(new Filterkriterium { Operator = "=", Wert = 2, Tabellenfeld = "LEN(farb_farbe)", Filtertyp = Filtertyp.FilterTypAnd });
            return HoleAlleFuerFilter(parameter, filter);

        }

        /// <summary>
        /// Holt die Standardfarbe.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Die Standardfarbe.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Farb HoleStandardFarbe(ServerParameter parameter)
        {
            // The option value is compared for equality against farb_farbe by _FarbFilter, so it
            // must hold the exact colour code.
            var kurzBezeichnung = _OptiImplementation.HoleStringWert(parameter, _OptionsnummerFuerStandardfarbe);
            Farb standardFarbe = null;
            var farben = HoleAlleFuerFilter(parameter, _FarbFilter(kurzBezeichnung));
            // Yields null when the option names no existing colour, and the first match if several
            // rows share that code.
            if (farben != null && farben.Any())
            {
                standardFarbe = farben.FirstOrDefault();
            }

            return standardFarbe;
        }

        /// <summary>
        /// Initialisiert die Implementation.
        /// </summary>
        /// <param name="dbZugriff">Datenbankzugriff.</param>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);
            // The option service gets the same database access as the base, because later option
            // reads depend on it.
            _OptiImplementation.InitialisiereImplementation(dbZugriff);
        }

        private IList<Filterkriterium> _FarbFilter(string farbNummer)
        {
            return new List<Filterkriterium>
                {
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.FilterTypAnd,
                            Operator = Operator.Gleich,
                            Tabellenfeld = "farb_farbe",
                            Wert = farbNummer
                        }
                };
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse Farb, welche selbstständig noch nicht gespeichert wird.
        /// </summary>
        /// <param name="serverParameter">Der ServerParameter.</param>
        /// <returns>Eine Farbe wie oben beschrieben.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Farb ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Exceptions are logged with the user id and turned into a null result instead of
            // reaching the caller.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId);
                return null;
            }
        }

        private Farb _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The mapper supplies the next free colour code, and the element is only built in
            // memory, not stored.
            var kennung = _HoleNeuesKennzeichen(serverParameter);
            var farb = new Farb();
            {
                farb.farb_mandant = serverParameter.Mandant;
                farb.farb_bez = string.Empty;
                farb.farb_farbe = kennung;
                farb.farb_editor = serverParameter.Editor;
                farb.farb_editdat = DatumsBereitsteller.Jetzt();
                // Status Neu is what _PruefeFarbhierarchie and SpeichereListe look for to decide
                // on the hierarchy check.
                farb.Status = ElementStatus.Neu;
            }
            return farb;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        /// <summary>
        /// Dient der Sicherung der Listen-Daten. Speichern jeden einzelnen Satz
        /// in Abhängigkeit vom Status ("Neu", "Veraendert", "Geloescht")
        /// </summary>
        /// <param name="serverParameter">Serverparameeter.</param>
        /// <param name="liste">Objekteliste</param>
        /// <returns>Die beim Speichern aufgetretenen Fehler.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<Farb> liste)
        {
            try
            {
                // Evaluated before the base save, so it reflects the statuses as passed in.
                // Example: a new "B" plus a changed "RT" gives false, while a new "RT" gives true.
                var gibtEsNeueEintraege = liste.Any(farb => farb.Status == ElementStatus.Neu && !(farb.farb_farbe.Length < 2));
                var speicherfehler = base.SpeichereListe(serverParameter, liste);
                // Errors from the base save are returned at once, and the hierarchy check is
                // skipped.
                if (speicherfehler != null && speicherfehler.HatFehler())
                {
                    return speicherfehler;
                }
                // The check runs only when the base returned an error object and at least one
                // qualifying new colour was in the list; otherwise the base result is returned
                // unchanged.
                if(speicherfehler !=null && gibtEsNeueEintraege)
                {
                    // With the option missing or false, the base result is returned and no stored
                    // procedure runs.
                    var istUeberDieOptionFarbhierarchieAktiv = _OptiImplementation.HoleBoolWertMitDefault(serverParameter, _OptionsnummerFuerFarbhierarchie, false);
                    if (!istUeberDieOptionFarbhierarchieAktiv)
                    {
                        return speicherfehler;
                    }
                    // The description passed to the stored procedure is the localised resource
                    // text for the key "Farbe".
                    var buchungsparameter = new BuchungsparameterFarbhierarchie
                    {
                        Bezeichnung = _WinWaResourcenManager["Farbe"]
                    };
                    // The stored procedure's booking errors are appended to the base result, so
                    // the caller sees both in one object.
                    speicherfehler.AddRange(_SpAusfuehrerCheckFarbhierarchie.Execute(serverParameter, buchungsparameter).Buchungsfehler);
                    return speicherfehler;
                }
                return speicherfehler;
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId);
                // Unlike ErstelleNeuesElement, save failures are logged and then rethrown to the
                // caller.
                throw;
            }
        }

        /// <summary>
        /// Speichert die Farbe.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="element">Die zu speichernde Farbe.</param>
        /// <returns>Die beim Speichern aufgetretenen Fehler.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, Farb element)
        {
            try
            {
                var speicherfehler = base.Speichere(parameter, element);
                if (speicherfehler != null && speicherfehler.HatFehler())
                {
                    return speicherfehler;
                }
                // On a save without errors, the base result is discarded and the hierarchy check's
                // error object is returned instead.
                return _PruefeFarbhierarchie(parameter, element);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId);
                throw;
            }
        }

        private FehlerObjekt _PruefeFarbhierarchie(ServerParameter serverParameter, Farb farb)
        {
            // Only new colours with codes of two or more characters are checked. A new "R" or a
            // changed "RT" gets an empty error object straight away.
            if(farb.Status != ElementStatus.Neu || farb.farb_farbe.Length < 2)
            {
                return new FehlerObjekt();
            }

            var istUeberDieOptionFarbhierarchieAktiv = _OptiImplementation.HoleBoolWertMitDefault(serverParameter, _OptionsnummerFuerFarbhierarchie, false);
            if (!istUeberDieOptionFarbhierarchieAktiv)
            {
                return new FehlerObjekt();
            }
            var buchungsparameter = new BuchungsparameterFarbhierarchie
            {
                Bezeichnung = _WinWaResourcenManager["Farbe"]
            };
            // Returns the booking errors of the stored procedure directly as the save result.
            return _SpAusfuehrerCheckFarbhierarchie.Execute(serverParameter, buchungsparameter).Buchungsfehler;
        }

    }
}
