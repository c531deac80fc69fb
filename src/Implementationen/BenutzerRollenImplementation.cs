/*
 * Assembles a role view (BenutzerRolle) from several separate services and writes or deletes it as
 * one unit. Reads either merge the permissions of every role a user holds, or load one role
 * together with its own permissions and members. Saving and deleting run inside a single DbSession
 * transaction. Each inner service is first handed that transaction's data access, then called in a
 * fixed order, and their error lists are merged into one FehlerObjekt. The role key
 * (bero_key_bero) links all four permission kinds (Fobe, Sybe, Aube, Mebe) and the user
 * assignments to a role.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class BenutzerRollenImplementation : ImplementationenBasis<BenutzerRolle, IBenutzerRollenMapper>, IBenutzerRollenService
    {
        /// <summary>
        /// The seven collaborators are held for the object's lifetime; Speichere and Loesche rebind
        /// the services to each new transaction rather than creating new ones.
        /// </summary>
        private readonly IBeroService _BeroService;
        private readonly IFobeService _FobeService;
        private readonly ISybeService _SybeService;
        private readonly IBenuService _BenuService;
        private readonly IAubeService _AubeService;
        private readonly IMebeService _MebeService;
        private readonly IBenutzerRollePruefung _BenutzerRollePruefung;

        /// <summary>
        /// Wires the concrete mapper, check and service implementations; the other constructors
        /// take them injected, the last also a session factory.
        /// </summary>
        public BenutzerRollenImplementation() : this(new BenutzerRollenMapper(), new BenutzerRollePruefung(), 
            new BeroImplementation(), new FobeImplementation(), new BenuImplementation(), new SybeImplementation(), new AubeImplementation(), new MebeImplementation())
        {
        }

        public BenutzerRollenImplementation(IBenutzerRollenMapper mapper, IBenutzerRollePruefung benutzerRollePruefung, IBeroService beroService, IFobeService fobeService, IBenuService benuService, ISybeService sybeService, IAubeService aubeService, IMebeService mebeService) : base(mapper)
        {
            _BenutzerRollePruefung = benutzerRollePruefung;
            _BeroService = beroService;
            _FobeService = fobeService;
            _BenuService = benuService;
            _SybeService = sybeService;
            _AubeService = aubeService;
            _MebeService = mebeService;
        }

        public BenutzerRollenImplementation(IBenutzerRollenMapper mapper, IDbSessionFactory sessionFactory, IBenutzerRollePruefung benutzerRollePruefung, IBeroService beroService, IFobeService fobeService, IBenuService benuService, ISybeService sybeService, IAubeService aubeService, IMebeService mebeService) : base(mapper, sessionFactory)
        {
            _BenutzerRollePruefung = benutzerRollePruefung;
            _BeroService = beroService;
            _FobeService = fobeService;
            _BenuService = benuService;
            _SybeService = sybeService;
            _AubeService = aubeService;
            _MebeService = mebeService;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public BenutzerRolle HoleFuerBenutzer(ServerParameter parameter, int benuter)
        {
            // Roles are found through the Robe assignment table by user id, so a user with two
            // assigned roles yields two Bero rows here.
            var rollen = _BeroService.HoleAlleRollenFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Robe>(x => x.robe_userid), benuter));
            // Without any role the user gets an empty result with DarfAlles false; this also keeps
            // the SelectIn filters below from receiving an empty key list.
            if (rollen.HatElemente() == false)
            {
                return ErstelleRolle(false, new ObservableCollection<Fobe>(), new ObservableCollection<Sybe>(), new ObservableCollection<Aube>(), new ObservableCollection<Mebe>());
            }
            // The role keys are joined into one comma string for a SelectIn filter; roles 3 and 7
            // give "3,7". HoleDistinct is used because the same permission can come from several
            // roles.
            var formularberechtigungen = _FobeService.HoleDistinct(parameter, FilterkriterienFuerSelectIn(GetPropertyName<Fobe>(x => x.fobe_key_bero),
                                                                                                          string.Join(",", rollen.Select(x => x.bero_key_bero))));
            var systemberechtigungen = _SybeService.HoleDistinct(parameter, FilterkriterienFuerSelectIn(GetPropertyName<Sybe>(x => x.sybe_key_bero),
                                                                                                        string.Join(",", rollen.Select(x => x.bero_key_bero))));
            var auswertungberechtigungen = _AubeService.HoleDistinct(parameter, FilterkriterienFuerSelectIn(GetPropertyName<Aube>(x => x.aube_key_bero),
                                                                                                            string.Join(",", rollen.Select(x => x.bero_key_bero))));
            var merkmaleberechtigungen = _MebeService.HoleDistinct(parameter, FilterkriterienFuerSelectIn(GetPropertyName<Mebe>(x => x.mebe_key_bero),
                                                                                                          string.Join(",", rollen.Select(x => x.bero_key_bero))));
            // No single Rolle is set on the result here, since it merges several roles.
            var darfAlles = DarfAlles(rollen);
            return ErstelleRolle(darfAlles, formularberechtigungen, systemberechtigungen, auswertungberechtigungen, merkmaleberechtigungen);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public BenutzerRolle HoleFuerRolle(ServerParameter parameter, int rolle)
        {
            // Unlike HoleFuerBenutzer there is no empty check; an unknown role key gives empty
            // lists, a null Rolle through FirstOrDefault and DarfAlles false.
            var rollen = _BeroService.HoleAlleFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Bero>(x => x.bero_key_bero), rolle));

            var formularberechtigungen = _FobeService.HoleAlleFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Fobe>(x => x.fobe_key_bero), rolle));
            var systemberechtigungen = _SybeService.HoleAlleFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Sybe>(x => x.sybe_key_bero), rolle));
            var auswertungberechtigungen = _AubeService.HoleAlleFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Aube>(x => x.aube_key_bero), rolle));
            var merkmaleberechtigungen = _MebeService.HoleAlleFuerFilter(parameter, FilterkriterienFuer(GetPropertyName<Mebe>(x => x.mebe_key_bero), rolle));
            // Members are looked up through the assignment table's role key, not through the Benu
            // table itself.
            var benutzerInRolle = _BenuService.HoleAlleInRolle(parameter, FilterkriterienFuer(GetPropertyName<Robe>(x => x.robe_key_bero), rolle));
            var darfAlles = DarfAlles(rollen);
            return ErstelleRolle(darfAlles, formularberechtigungen, systemberechtigungen, auswertungberechtigungen, merkmaleberechtigungen, rollen.FirstOrDefault(), benutzerInRolle);
        }

        /// <summary>
        /// Rolle and BenutzerInRolle default to null, which is what the per-user reads leave in
        /// place.
        /// </summary>
        private BenutzerRolle ErstelleRolle(bool darfAlles, ObservableCollection<Fobe> formularberechtigungen, ObservableCollection<Sybe> systemberechtigungen, ObservableCollection<Aube> auswertungberechtigungen, ObservableCollection<Mebe> merkmaleberechtigungen,
            Bero rolle = null, ObservableCollection<Benu> benutzerInRolle = null)
        {
            var rolleMitBerechtigungen = new BenutzerRolle();
            rolleMitBerechtigungen.Rolle = rolle;
            rolleMitBerechtigungen.DarfAlles = darfAlles;
            rolleMitBerechtigungen.Formularberechtigungen = formularberechtigungen;
            rolleMitBerechtigungen.Systemberechtigungen = systemberechtigungen;
            rolleMitBerechtigungen.Auswertungberechtigungen = auswertungberechtigungen;
            rolleMitBerechtigungen.MerkmalsbearbeitungBerechtigungen = merkmaleberechtigungen;
            rolleMitBerechtigungen.BenutzerInRolle = benutzerInRolle;
            
            return rolleMitBerechtigungen;
        }

        /// <summary>
        /// True as soon as any one role carries bero_darf_alles; an empty sequence gives false.
        /// </summary>
        private bool DarfAlles(IEnumerable<Bero> rollen)
        {
            return rollen.Any(x => x.bero_darf_alles);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, BenutzerRolle element)
        {
            // Validation runs before any transaction is opened, so invalid data returns the
            // check's errors without touching the database.
            if (_BenutzerRollePruefung.SindDieDatenValide(element) == false)
            {
                return _BenutzerRollePruefung.Fehler;
            }
            return DbSession.FuehreInTransaktionAus(dbZugriff =>
            {
                // Must come first: without it the services would not work on this transaction's
                // data access.
                InitialisiereServicesMit(dbZugriff);
                var fehlermeldungen = _BeroService.Speichere(parameter, element.Rolle);
                // The key is read from element.Rolle after the role save, so the caller gets the
                // key value the role object holds at that point.
                fehlermeldungen.EingefuegterSchluessel = element.Rolle.bero_key_bero.ToString(CultureInfo.InvariantCulture);
                // The role row is saved before its users and permissions because those all take
                // the role's bero_key_bero as their link.
                fehlermeldungen.AddRange(_BeroService.SpeicherBenutzerZurRolle(parameter, element.Rolle, element.BenutzerInRolle).Fehlermeldungen);
                // Each SpeichereAlle first deletes the role's existing rows of its kind and then
                // inserts the given list, so the saved set replaces the old one rather than adding
                // to it.
                fehlermeldungen.AddRange(_FobeService.SpeichereAlle(parameter, element.Formularberechtigungen, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_SybeService.SpeichereAlle(parameter, element.Systemberechtigungen, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_AubeService.SpeichereAlle(parameter, element.Auswertungberechtigungen, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_MebeService.SpeichereAlle(parameter, element.MerkmalsbearbeitungBerechtigungen, element.Rolle).Fehlermeldungen);

                return fehlermeldungen;
            });
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Loesche(ServerParameter parameter, BenutzerRolle element)
        {
            // Dependent rows go first: the four permission kinds, then the user assignments, and
            // the role row itself only at the end.
            return DbSession.FuehreInTransaktionAus(dbZugriff =>
            {
                InitialisiereServicesMit(dbZugriff);
                var fehlermeldungen = _FobeService.LoescheBerechtigungenFuerRolle(parameter, element.Rolle);
                fehlermeldungen.AddRange(_SybeService.LoescheBerechtigungenFuerRolle(parameter, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_AubeService.LoescheBerechtigungenFuerRolle(parameter, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_MebeService.LoescheBerechtigungenFuerRolle(parameter, element.Rolle).Fehlermeldungen);
                fehlermeldungen.AddRange(_BeroService.LoescheBenutzerZurRolle(parameter, element.Rolle).Fehlermeldungen);
                // Errors from every step are collected; the steps are not skipped when an earlier
                // one reports an error.
                fehlermeldungen.AddRange(_BeroService.Loesche(parameter, element.Rolle).Fehlermeldungen);

                return fehlermeldungen;
            });
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Bero> HoleAlleRollen(ServerParameter parameter)
        {
            return _BeroService.HoleAlle(parameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Benu> HoleAlleBenutzer(ServerParameter parameter)
        {
            return _BenuService.HoleAlle(parameter);
        }

        /// <summary>
        /// Binds all six services to the same data access object so their work shares one
        /// transaction.
        /// </summary>
        private void InitialisiereServicesMit(IDbZugriff dbZugriff)
        {
            _BeroService.InitialisiereImplementation(dbZugriff);
            _FobeService.InitialisiereImplementation(dbZugriff);
            _SybeService.InitialisiereImplementation(dbZugriff);
            _BenuService.InitialisiereImplementation(dbZugriff);
            _AubeService.InitialisiereImplementation(dbZugriff);
            _MebeService.InitialisiereImplementation(dbZugriff);
        }

        /// <summary>
        /// Builds a single equality filter on the given field, such as robe_userid equal to 42.
        /// </summary>
        private IList<Filterkriterium> FilterkriterienFuer(string tabellenFeld, object wert)
        {
            return new List<Filterkriterium> { new Filterkriterium { Filtertyp = Filtertyp.Element, Operator = Operator.Gleich, Tabellenfeld = tabellenFeld, Wert = wert } };
        }
        /// <summary>
        /// The value is expected as a comma-separated key string, as built in HoleFuerBenutzer.
        /// </summary>
        private IList<Filterkriterium> FilterkriterienFuerSelectIn(string tabellenFeld, object wert)
        {
            return new List<Filterkriterium> { new Filterkriterium { Filtertyp = Filtertyp.Element, Operator = Operator.SelectIn, Tabellenfeld = tabellenFeld, Wert = wert } };
        }
    }
}
