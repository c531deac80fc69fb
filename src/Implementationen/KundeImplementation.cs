/*
 * Serves customers as composite Kunde objects: master data, duplicates, addresses, bank accounts,
 * loyalty points and used properties. Reading goes HoleAlleFuerFilter → address service → one
 * Kunde per address, and each part is filled by a separate service call. Saving runs _Speichere in
 * one transaction: checks, then address, bank, property and loyalty-point saves in that order,
 * stopping at the first error. The steps share per-call instance fields (_Parameter, _Kunde,
 * _KeyKund, _DbZugriff), so each public call sets them before the private helpers read them.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ElvoNex.Resourcen;
using System.ServiceModel;

namespace Implementationen
{
    public class KundeImplementation : ImplementationenBasis<Kunde, IKundeMapper>, IKundeService
    {
        /// <summary>
        /// Static, so each constructor call replaces the factory that the _DbSession lambda of
        /// every instance uses.
        /// </summary>
        private static IDbSessionFactory _DbSessionFactory;

        #region Deklarationen

        readonly Func<IDbSession> _DbSession = () => _DbSessionFactory.CreateSession();
        readonly IBankService _BankService;
        readonly IKundenadressenService _KundenadressenService;
        readonly IKundeneigenschaftenService _KundeneigenschaftenService;
        readonly ILkorService _LkorService;
        readonly IOptiService _OptiService;
        readonly IKdatService _KdatService;

        private IKundMapper _KundMapper;
        private readonly IAusfuehrerKundenUmbuchen _AusfuehrerKundenUmbuchen;
        private readonly IBuchungsparameterKundenUmbuchen _BuchungsparameterKundenUmbuchen;
        private ServerParameter _Parameter;
        private Kunde _Kunde;
        private int _KeyKund;
        private readonly IAusfuehrerKundeLoeschen _AusfuehrerKundeLoeschen;

        #endregion

        #region Konstruktoren

        public KundeImplementation()
            : this(new DbSessionFactory(), new KundeMapper(), new BankImplementation(),
                new KundenadressenImplementation(), new KundeneigenschaftenImplementation(),
                new AusfuehrerKundeLoeschen(),
                new LkorImplementation(),
                new AusfuehrerKundenUmbuchen(),
                new BuchungsparameterKundenUmbuchen(), 
                new OptiImplementation(),
                null,
                new KdatImplementation())
        {
        }



        public KundeImplementation(IDbSessionFactory factory, IKundeMapper kundeMapper,
            IBankService bankService, IKundenadressenService kundenadressenService,
            IKundeneigenschaftenService kundeneigenschaftenService, 
            IAusfuehrerKundeLoeschen ausfuehrerKundeLoeschen,
            ILkorService lkorService,
            IAusfuehrerKundenUmbuchen ausfuehrerKundenUmbuchen, IBuchungsparameterKundenUmbuchen buchungsparameterKundenUmbuchen,
            IOptiService optiService, IKundMapper kundMapper, IKdatService kdatService)
            : base(kundeMapper)
        {
            _DbSessionFactory = factory;
            _BankService = bankService;
            _KundenadressenService = kundenadressenService;
            _KundeneigenschaftenService = kundeneigenschaftenService;
            _AusfuehrerKundeLoeschen = ausfuehrerKundeLoeschen;
            _LkorService = lkorService;
            _AusfuehrerKundenUmbuchen = ausfuehrerKundenUmbuchen;
            _BuchungsparameterKundenUmbuchen = buchungsparameterKundenUmbuchen;
            _OptiService = optiService;
            _KundMapper = kundMapper;
            _KdatService = kdatService;
        }

        #endregion

        #region IKundeService-Member

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Kunde HoleKundeFuer(ServerParameter parameter, Int32 keyKund)
        {
            // Filters on the internal key (kund_key_kund), not on the customer number kund_kund.
            List<Filterkriterium> filterkriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.KeineGHS, Operator.Gleich,
                "kund_key_kund", keyKund);

            ObservableCollection<Kunde> kunden = HoleAlleFuerFilter(parameter, filterkriterien);

            // Zero matches or more than one match both yield an empty new Kunde, never null.
            return kunden.HatElemente() && kunden.Count.Equals(1) ? kunden.First() : new Kunde();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<Kunde> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            
            // Must run first: it stores parameter in _Parameter, which the address service call
            // and the bank and loyalty-point helpers read.
            _PruefeParameter(parameter, filterkriterien);
            _ErstelleBenoetigtenMapper(parameter);

            ObservableCollection<Kundenadressen> kundenadressen = _KundenadressenService.LadeAlleFuerFilter(_Parameter, filterkriterien);

            return _ErstelleKundendatenListe(parameter, kundenadressen);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Loesche(ServerParameter parameter, Kunde element)
        {
            try
            {
                // Any exception here, including a missing Kundendaten, is logged and turned into
                // the generic failure message instead of propagating.
                return _AusfuehrerKundeLoeschen.KundeGeloescht(parameter, element.Kundendaten.kund_key_kund)
                    ? new FehlerObjekt()
                    : new FehlerObjekt(string.Format(StaticsResourcen.Resourcen["KundeKonnteNichtGeloeschtWerden"],
                        "Nr.: " + element.Kundendaten.kund_kund), null, FehlerNummer.Undefiniert);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                return new FehlerObjekt(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], null, FehlerNummer.Undefiniert);
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public int LadeNeueKundennummer(ServerParameter parameter)
        {
            Decimal neueKundenNummer = _KundenadressenService.ErmittleNeueKundennummer(parameter);

            // Truncates toward zero and throws OverflowException if the number exceeds the Int32
            // range.
            return Decimal.ToInt32(neueKundenNummer);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public string LadeKundenname(ServerParameter parameter, int keyKund)
        {
            return _KundenadressenService.LadeKundenname(parameter, keyKund);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt BereinigeDubletten(ServerParameter parameter, Int32 vonKeyKund, Int32 anKeyKund)
        {
            // Only the source customer (vonKeyKund) is checked; the target is not validated here.
            var kund = Mapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlenHat(parameter, vonKeyKund);

            if (kund.kund_ist_mitarbeiter)
                return new FehlerObjekt(StaticsResourcen.Resourcen["DerKundeIstEinMitarbeiter"], null, FehlerNummer.Undefiniert);

            // A positive total quantity counts as open selections and blocks the merge.
            if (kund.kund_total_menge > 0)
                return new FehlerObjekt(StaticsResourcen.Resourcen["DerKundeHatOffeneAuswahlen"], null, FehlerNummer.Undefiniert);
          
            FehlerObjekt fehlerInfo = _BucheDatenVonKundeAnKundeUm(parameter, vonKeyKund, anKeyKund);

            // A null rebooking result becomes a generic error, an error result is returned
            // unchanged, and success yields a fresh empty FehlerObjekt.
            return (fehlerInfo == null || fehlerInfo.HatFehler())
                ? (fehlerInfo ?? new FehlerObjekt(StaticsResourcen.Resourcen["Undefinierter_Fehler_aufgetreten"], null, FehlerNummer.Undefiniert))
                : new FehlerObjekt();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, Kunde kunde)
        {
            // Each save opens a new session, and every step in _Speichere shares the transaction's
            // dbZugriff.
            return _DbSession().FuehreInTransaktionAus(dbZugriff => _Speichere(parameter, kunde, dbZugriff));
        }
        
        #endregion

        private ObservableCollection<Kunde> _ErstelleKundendatenListe(ServerParameter serverParameter, ObservableCollection<Kundenadressen> kundenadressen)
        {
            if (kundenadressen == null || kundenadressen.Count == 0)
            {
                return new ObservableCollection<Kunde>();
            }

            return _ErstelleListeMitAllenKundendaten(serverParameter, kundenadressen);
        }

        private FehlerObjekt _BucheDatenVonKundeAnKundeUm(ServerParameter parameter, Int32 kundKeyKundVon,
            Int32 kundKeyKundAn)
        {
            // The shared parameter object is overwritten on each call, so concurrent merges on one
            // instance would see each other's keys.
            _BuchungsparameterKundenUmbuchen.KeyKundVon = kundKeyKundVon;
            _BuchungsparameterKundenUmbuchen.KeyKundAn = kundKeyKundAn;
            BuchungsergebnisKundenUmbuchen buchungsergebnis =
                _AusfuehrerKundenUmbuchen.Execute(parameter, _BuchungsparameterKundenUmbuchen);

            return buchungsergebnis.Buchungsfehler;
        }

        private ObservableCollection<Kunde> _ErstelleListeMitAllenKundendaten(ServerParameter serverParameter, IEnumerable<Kundenadressen> kundenadressen)
        {
            ObservableCollection<Kunde> kunden = new ObservableCollection<Kunde>();

            foreach (Kundenadressen kundenadresse in kundenadressen)
            {
                kunden.Add(_ErstelleKundeMitKundendaten(serverParameter, kundenadresse));
            }

            return kunden;
        }

        private Kunde _ErstelleKundeMitKundendaten(ServerParameter serverParameter, Kundenadressen kundenadresse)
        {
            // Costs several service calls per address (duplicates, banks, loyalty points,
            // properties), so large result lists multiply database round trips.
            return new Kunde
            {
                Kundendaten = kundenadresse.Kundendaten,
                Kundendubletten = _KundMapper.ErmittleKundendubletten(serverParameter, kundenadresse.Kundendaten.kund_key_kund),
                Adressen = kundenadresse.Adressen,
                Banken = _HoleBankenFuer(kundenadresse),
                Treuepunkte = _ErmittleTreuepunkteFuer(kundenadresse),
                Eigenschaften = _KdatService.HoleAlleVerwendetenFuerKunde(serverParameter, kundenadresse.Kundendaten.kund_key_kund)
            };
        }

        private Lkor _ErmittleTreuepunkteFuer(Kundenadressen kundenadresse)
        {
            // Loyalty points exist only when IposNl is set; otherwise Treuepunkte stays null.
            if ( ! _Parameter.IposNl) { return null; }
            
            return _LkorService.HoleTreuepunkteFuer(_Parameter, kundenadresse.Kundendaten.kund_key_kund);
        }

        private ObservableCollection<Bank> _HoleBankenFuer(Kundenadressen kundenadresse)
        {
            return _BankService.HoleBankdatenFuer(_Parameter, kundenadresse.Kundendaten.kund_key_kund);
        }

        private void _PruefeParameter(ServerParameter parameter, IList<Filterkriterium> filterKriterien)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            if (filterKriterien == null)
            {
                throw new ArgumentNullException("filterKriterien");
            }

            _Parameter = parameter;
        }

        private FehlerObjekt _Speichere(ServerParameter parameter, Kunde kunde, IDbZugriff dbZugriff)
        {
            _Parameter = parameter;
            _Kunde = kunde;
            // All three fields must be set before the helpers below run, since they read only the
            // fields.
            _DbZugriff = dbZugriff;

            FehlerObjekt fehlerObjekt = _FuehrePruefungenDurch();
            if (fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }

            fehlerObjekt = _SpeichereKundenadresse();
            if (fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }

            // Read only after the address save, so new bank records get the key value as it stands
            // after that save.
            _KeyKund = kunde.Kundendaten.kund_key_kund;

            fehlerObjekt = _SpeichereBankdaten();
            if (fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }

            fehlerObjekt = _SpeichereKundeneigenschaften();
            if (fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }

            // Loyalty points come last; their result is returned directly as the transaction's
            // outcome.
            return _SpeichereTreuepunkte();
        }

        private FehlerObjekt _SpeichereKundenadresse()
        {
            // Copies the aggregate's status into the master data so the address service saves it
            // with the right operation.
            _Kunde.Kundendaten.Status = _Kunde.Status;
            _TrageAdresstypEin();
            _BereinigeMailadressen();
            return _KundenadressenService.SpeichereInBestehenderTransaktion(_Parameter, _Kunde, _DbZugriff);
        }

        private void _TrageAdresstypEin()
        {
            // Only new addresses get the customer address type; existing addresses keep theirs.
            foreach (var adre in _Kunde.Adressen.Where(adre => adre.Status == ElementStatus.Neu))
                adre.adre_typ = (byte)AdressenTyp.KundenAdresseTyp;
        }

        private void _BereinigeMailadressen()
        {
            // Deleted addresses and empty emails are skipped; the rest have surrounding whitespace
            // removed.
            foreach (var adre in _Kunde.Adressen.Where(adre => adre.Status != ElementStatus.Geloescht && !string.IsNullOrEmpty(adre.adre_email)))
                adre.adre_email = adre.adre_email.TrimStart().TrimEnd();
        }

        private FehlerObjekt _SpeichereBankdaten()
        {
            // With no bank entries this succeeds at once, without touching the bank service.
            if (!_Kunde.Banken.HatElemente())
            {
                return new FehlerObjekt();
            }

            // Binds the bank service to this transaction's access before SpeichereListe writes.
            _BankService.InitialisiereImplementation(_DbZugriff);

            foreach (Bank bank in _Kunde.Banken)
            {
                _VervollstaendigeBankdaten(bank);
            }

            return _BankService.SpeichereListe(_Parameter, _Kunde.Banken);
        }

        private void _VervollstaendigeBankdaten(Bank bank)
        {
            _TrageSchluesselFuerBankEin(bank);

            bank.SetzeNotNullFelderAufLeerstringWennSieNullSind();
        }

        private void _TrageSchluesselFuerBankEin(Bank bank)
        {
            // Existing banks keep their key and type; only new ones are linked to the customer.
            if (bank.Status != ElementStatus.Neu)
            {
                return;
            }

            bank.bank_key_bank = _KeyKund;
            bank.bank_typ = (Byte)AdressenTyp.KundenAdresseTyp;
        }

        private FehlerObjekt _SpeichereKundeneigenschaften()
        {
            return _KundeneigenschaftenService.SpeichereInBestehenderTransaktion(_Parameter, _Kunde, _DbZugriff);
        }

        private FehlerObjekt _SpeichereTreuepunkte()
        {
            if ( ! _Parameter.IposNl) { return new FehlerObjekt(); }
            // Skipped unless IposNl is on and the points really changed, so an unchanged value
            // writes no new entry.
            if ( ! _SindDieTreuepunkteGeaendert()) { return new FehlerObjekt(); }

            _LkorService.InitialisiereImplementation(_DbZugriff);

            FehlerObjekt fehlerObjekt = _LkorService.ErstelleNeuenTreuepunkteFuer(_Parameter, _Kunde.Kundendaten.kund_key_kund, _Kunde.Treuepunkte);
            
            return fehlerObjekt.HatFehler() 
                ? LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(_Parameter, fehlerObjekt) 
                : new FehlerObjekt();
        }

        private bool _SindDieTreuepunkteGeaendert()
        {
            return _Kunde.Treuepunkte != null
                   && _Kunde.Treuepunkte.Status == ElementStatus.Geaendert
                   && _Kunde.Treuepunkte.lkor_punkte != _Kunde.Treuepunkte.BestehendePunkte;
        }

        private bool _PruefeKundennummer(Kunde kunde)
        {
            // Existing customers keep their number; only new customers get one drawn inside the
            // current transaction.
            if (kunde.Status != ElementStatus.Neu)
            {
                return true;
            }

            _KundenadressenService.InitialisiereImplementation(_DbZugriff);
            Decimal kundenNummer = _KundenadressenService.ErmittleNeueKundennummer(_Parameter);

            // A returned 0 means no number was obtained and fails the check, leaving kund_kund
            // unchanged.
            if (kundenNummer == 0)
            {
                return false;
            }

            kunde.Kundendaten.kund_kund = kundenNummer;
            return true;
        }
        
        private FehlerObjekt _FuehrePruefungenDurch()
        {
            FehlerObjekt fehlerObjekt = new FehlerObjekt();

            // Deleting skips every validation and returns an empty, error-free result.
            if (_Kunde.Status == ElementStatus.Geloescht)
            {
                return fehlerObjekt;
            }

            if (_Kunde.Kundendaten.kund_ust_ident == null)
            {
                _Kunde.Kundendaten.kund_ust_ident = string.Empty;
            }

            if (!_Kunde.Adressen.HatElemente())
            {
                fehlerObjekt.Add(StaticsResourcen.Resourcen["Kunde_hat_keine_Adresse"], StaticsResourcen.Resourcen["Kunde_hat_keine_Adresse"]);
            }

            // Each address needs a person name or a company name; one address with neither fails
            // the whole save.
            if (_Kunde.Adressen.Any(adresse => string.IsNullOrEmpty(adresse.adre_name1) && string.IsNullOrEmpty(adresse.adre_firma)))
            {
                fehlerObjekt.Add(StaticsResourcen.Resourcen["Name_und_Firmenname_sind_nicht_gefuellt"],
                    StaticsResourcen.Resourcen["Name_und_Firmenname_sind_nicht_gefuellt"]);
            }

            // Address errors return here before a customer number is drawn.
            if (fehlerObjekt.HatFehler())
            {
                return fehlerObjekt;
            }
            
            if (!_PruefeKundennummer(_Kunde))
            {
                fehlerObjekt.Add(
                    string.Format(StaticsResourcen.Resourcen["UngueltigeKundennummer"], _Kunde.Kundendaten.kund_kund),
                    string.Format(StaticsResourcen.Resourcen["UngueltigeKundennummer"], _Kunde.Kundendaten.kund_kund));
            }

            if (_Kunde.Status == ElementStatus.Neu)
            {
                // Example: Mandant 3 and kund_kund 4711 give "03" + "0000004711" = "030000004711".
                // Runs even when the number check above failed.
                _Kunde.Kundendaten.kund_verbundnr = _Kunde.Mandant.ToString("D2") + _Kunde.Kundendaten.kund_kund.ToString("0000000000");
            }

            // The language check is added only when no earlier error exists, so at most one of
            // these two messages appears.
            if (!fehlerObjekt.HatFehler() && string.IsNullOrEmpty(_Kunde.Kundendaten.kund_spr))
            {
                fehlerObjekt.Add(StaticsResourcen.Resourcen["Keine_Sprache_zugeordnet"],
                    StaticsResourcen.Resourcen["Keine_Sprache_zugeordnet"]);
            }

            return fehlerObjekt;
        }

        protected override void _ErstelleBenoetigtenMapper(ServerParameter serverParameter)
        {
            // An injected or already chosen mapper is kept; the choice is made once per instance.
            if (_KundMapper != null)
            {
                return;
            }

            Boolean dbIstVerschluesselt = _OptiService.HoleBoolWert(serverParameter, OptiZahl.SpKryDBenc);
            // The encryption option decides between the plain and the encrypting customer mapper.
            _KundMapper = !dbIstVerschluesselt ? new KundMapper() : (IKundMapper)new KundEncMapper();
        }
    }
}
