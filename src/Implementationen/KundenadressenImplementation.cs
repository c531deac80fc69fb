/*
 * Combines a customer record (Kund) with its addresses (Adre) for loading and saving. Row access
 * is delegated to the injected customer and address services, and key creation to a key generator.
 * Every load path first sets _Kunde and then calls _HoleAdressen, which filters addresses by that
 * customer's kund_key_kund, so _Kunde must be assigned before addresses are fetched. Saving runs
 * either in a new transaction or in the caller's one; it stores the customer first so a new
 * customer has its key, then stores the addresses under that key. Calls on one instance share the
 * working fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Linq;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen.Interfaces;
namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class KundenadressenImplementation : IKundenadressenService
    {
        /// <summary>
        /// Static, so each constructor call replaces the factory that _DbSession uses in every
        /// instance.
        /// </summary>
        private static IDbSessionFactory _DbSessionFactory;
        /// <summary>
        /// Opens a new session on each call; only Speichere uses it.
        /// </summary>
        private readonly Func<IDbSession> _DbSession = () => _DbSessionFactory.CreateSession();
        private IDbZugriff _DbZugriff;
        private readonly IKundService _KundService;
        private readonly IAdreService _AdreService;
        private readonly ISchluesselGenerator _SchluesselGenerator;
        /// <summary>
        /// Working state shared by the private helpers: _Kunden collects list results,
        /// _Kundenadressen holds the object being saved, and _Kunde is the customer whose addresses
        /// _HoleAdressen loads.
        /// </summary>
        private ObservableCollection<Kundenadressen> _Kunden;
        private Kundenadressen _Kundenadressen;
        private Kund _Kunde;


        #region Konstruktor
        /// <summary>
        /// Default wiring with concrete services; the key generator is constructed with the name
        /// "adre".
        /// </summary>
        public KundenadressenImplementation()
            : this(new DbSessionFactory(), new KundImplementation(), new AdrekImplementation(), new SchluesselGenerator("adre"))
        {
        }

        public KundenadressenImplementation(IDbSessionFactory factory, IKundService kundService, IAdreService adreService, ISchluesselGenerator schluesselGenerator)
        {
            _DbSessionFactory = factory;
            _KundService = kundService;
            _AdreService = adreService;
            _SchluesselGenerator = schluesselGenerator;
        }
        #endregion


        /// <summary>
        /// Hands one database access to both services and the key generator so their work shares
        /// it. The save path repeats this with the access passed to it.
        /// </summary>
        public void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _AdreService.InitialisiereImplementation(_DbZugriff);
            _KundService.InitialisiereImplementation(_DbZugriff);
            _SchluesselGenerator.InitialisiereSchluesselGenerator(_DbZugriff);
        }


        #region Interface methods
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public decimal ErmittleNeueKundennummer(ServerParameter serverParameter)
        {
            return _KundService.ErmittleNeueKundennummer(serverParameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Kundenadressen Lade(ServerParameter parameter, decimal kundennummer)
        {
            // Returns null when no customer matches, without loading any addresses.
            _Kunde = _HoleKundenFuer(parameter, kundennummer);
            if (_Kunde == null)
                return null;
            return new Kundenadressen {Kundendaten = _Kunde, Adressen = _HoleAdressen(parameter)};
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Kundenadressen HoleKundeFuerKundenNr(ServerParameter parameter, int kundenNr)
        {
            _Kunde = _HoleKundeFuerKundenNr(parameter, kundenNr);
            if (_Kunde == null)
                return null;
            return new Kundenadressen {Kundendaten = _Kunde, Adressen = _HoleAdressen(parameter)};
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Kundenadressen LadeKundenFuerAdresse(ServerParameter parameter, Adre adresse)
        {
            _Kunde = _HoleKundenFuerAdresse(parameter, adresse);
            if (_Kunde == null)
                return null;
            return new Kundenadressen {Kundendaten = _Kunde, Adressen = _HoleAdressen(parameter)};
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Kundenadressen> LadeKundenFuerEmail(ServerParameter parameter, string email)
        {
            // A fresh collection is created on each call. It is returned empty when the search
            // finds no customer, and is otherwise filled by _ErstelleKundenadressliste.
            _Kunden = new ObservableCollection<Kundenadressen>();
            var tmpKunden = _HoleKundenFuerEmail(parameter, email);
            return tmpKunden == null || tmpKunden.Count == 0 
                ? _Kunden 
                : _ErstelleKundenadressliste(parameter, tmpKunden);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Kundenadressen> LadeAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            _Kunden = new ObservableCollection<Kundenadressen>();
            IList<Kund> tmpKunden = _KundService.HoleMitBezeichnungFuerFilter(parameter, filterkriterien);
            return tmpKunden == null || tmpKunden.Count == 0 
                ? _Kunden 
                : _ErstelleKundenadressliste(parameter, tmpKunden);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public string LadeKundenname(ServerParameter parameter, int keyKund)
        {
            // A stub customer carrying only the key is enough, because _HoleAdressen reads nothing
            // but kund_key_kund.
            _Kunde = new Kund {kund_key_kund = keyKund};
            var tmpAdressen = _HoleAdressen(parameter);
            // No addresses gives an empty name; otherwise the first address decides the name.
            return tmpAdressen != null && tmpAdressen.Count != 0 
                ? _ErmittleKundenname(tmpAdressen) 
                : string.Empty;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt Speichere(ServerParameter parameter, Kundenadressen kundenadressen)
        {
            // The whole save runs in one transaction of a new session.
            // SpeichereInBestehenderTransaktion runs the same steps in the caller's access
            // instead.
            return _DbSession().FuehreInTransaktionAus(dbZugriff => _Speichere(parameter, kundenadressen, dbZugriff));
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Kundenadressen kundenadressen, IDbZugriff dbZugriff)
        {
             return _Speichere(parameter, kundenadressen, dbZugriff);
        }
        #endregion


        private FehlerObjekt _Speichere(ServerParameter parameter, Kundenadressen kundenadressen, IDbZugriff dbZugriff)
        {
            // Stored in fields because the helper methods read the object and the access from
            // there rather than from parameters.
            _Kundenadressen = kundenadressen;
            _DbZugriff = dbZugriff;

            // The customer is saved before the addresses because _SpeichereAdressen passes
            // kund_key_kund, which a new customer only gets in
            // _SchluesselFuerKundenErstellenUndEintragen.
            FehlerObjekt result = _SpeichereKunde(parameter);
            // Errors are logged through LogSchreiber, and the FehlerObjekt it returns goes back to
            // the caller, skipping the address step.
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);

            result = _SpeichereAdressen(parameter);
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);
           
            return new FehlerObjekt();
        }

        private FehlerObjekt _SpeichereKunde(ServerParameter parameter)
        {
            FehlerObjekt result = _SchluesselFuerKundenErstellenUndEintragen(parameter);
            if (result.HatFehler())
                return result;

            _PruefeKurzbezeichnung();

            // Re-initialised with the access given to this save, so the customer is written
            // through the same access as the addresses.
            _KundService.InitialisiereImplementation(_DbZugriff);
            return _KundService.Speichere(parameter, _Kundenadressen.Kundendaten);
        }

        private void _PruefeKurzbezeichnung()
        {
            // A non-empty kund_kurz is kept; only a missing one is built from the main address.
            if (!string.IsNullOrEmpty(_Kundenadressen.Kundendaten.kund_kurz))
                return;
            _TrageKurzbezeichnungEin();
        }

        private void _TrageKurzbezeichnungEin()
        {
            // First throws InvalidOperationException when no address has adre_ansart equal to the
            // Hauptadresse value. A customer without kund_kurz therefore needs a main address,
            // otherwise the exception leaves _Speichere.
            Adre adre = _Kundenadressen.Adressen.First(x => x.adre_ansart.Equals((short) AnsprechpartnerArt.Hauptadresse));
            // Example: adre_name1 "Alpha" and adre_name2 "Beta" give "Alpha,Beta" before
            // KuerzeAuf(12) is applied; an empty name2 still leaves the comma.
            _Kundenadressen.Kundendaten.kund_kurz = (adre.adre_name1 + "," + adre.adre_name2).KuerzeAuf(12);
        }

        private FehlerObjekt _SpeichereAdressen(ServerParameter parameter)
        {
            // Read after _SpeichereKunde, so for a new customer this is the freshly generated key.
            int keyKund = _Kundenadressen.Kundendaten.kund_key_kund;
            _AdreService.InitialisiereImplementation(_DbZugriff);
            return _AdreService.SpeichereAdressen(parameter, _Kundenadressen.Adressen, keyKund);
        }

        private FehlerObjekt _SchluesselFuerKundenErstellenUndEintragen(ServerParameter parameter)
        {
            // Existing customers keep their key; the empty FehlerObjekt means no error.
            if (_Kundenadressen.Kundendaten.Status != ElementStatus.Neu)
                return new FehlerObjekt();

            _SchluesselGenerator.InitialisiereSchluesselGenerator(_DbZugriff);
            try
            {
                _Kundenadressen.Kundendaten.kund_key_kund = _SchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                return new FehlerObjekt(ex.Message);
            }
            return new FehlerObjekt();
        }

        private ObservableCollection<Kundenadressen> _ErstelleKundenadressliste(ServerParameter parameter, IEnumerable<Kund> kunden)
        {
            foreach (Kund kund in kunden)
            {
                // _Kunde is set for each customer because _HoleAdressen reads it; after the loop
                // it holds the last customer.
                _Kunde = kund;
                _Kunden.Add(new Kundenadressen { Kundendaten = kund, Adressen = _HoleAdressen(parameter) });
            }
            return _Kunden;
        }

        private Kund _HoleKundenFuer(ServerParameter parameter, decimal kundennummer)
        {
            IList<Filterkriterium> filterkriterien = _ErstelleKundenfilter(kundennummer);
            // Filters on kund_kund equal to the number and takes the first match, or null if there
            // is none.
            return _KundService.HoleMitBezeichnungFuerFilter(parameter, filterkriterien).FirstOrDefault();
        }

        private Kund _HoleKundeFuerKundenNr(ServerParameter parameter, int kundennummer)
        {
            return _KundService.HoleKundeFuerKundenNr(parameter, kundennummer);
        }

        private IList<Filterkriterium> _ErstelleKundenfilter(decimal kundennummer)
        {
            return new List<Filterkriterium>
                {
                    _ErzeugeFilterkriterium("kund_kund", kundennummer)
                };
        }

        private ObservableCollection<Adre> _HoleAdressen(ServerParameter parameter)
        {
            // Addresses are matched by adre_key_adre equal to the current customer's
            // kund_key_kund.
            Filterkriterium kundenFilter = _ErzeugeFilterkriterium("adre_key_adre", _Kunde.kund_key_kund);
            return _AdreService.HoleAlleMitBezeichnungFuerFilter(parameter, new List<Filterkriterium> {kundenFilter});
        }

        private Kund _HoleKundenFuerAdresse(ServerParameter parameter, Adre adresse)
        {
            var tmpKunden = _KundService.HoleKundenFuerAdresse(parameter, adresse);
            // A null result and an empty result both yield null; otherwise the first customer is
            // used.
            return tmpKunden != null && tmpKunden.Any() 
                ? tmpKunden.FirstOrDefault() 
                : null;
        }

        private ObservableCollection<Kund> _HoleKundenFuerEmail(ServerParameter parameter, string email)
        {
            return _KundService.HoleKundenFuerEmail(parameter, email);
        }

        /// <summary>
        /// Builds a primary filter that tests one field for equality with the given value.
        /// </summary>
        private Filterkriterium _ErzeugeFilterkriterium(string tabellenfeld, object wert)
        {
            return new Filterkriterium
                {
                    Filtertyp = Filtertyp.Primaerfilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = tabellenfeld,
                    Wert = wert
                };
        }

        private string _ErmittleKundenname(IList<Adre> adressen)
        {
            // Only the first address counts: its company name if set, otherwise adre_name1 and
            // adre_name2 joined by a space.
            if (!string.IsNullOrEmpty(adressen[0].adre_firma))
            {
                return adressen[0].adre_firma;
            }
            return adressen[0].adre_name1 + " " + adressen[0].adre_name2;
        }
    }
}
