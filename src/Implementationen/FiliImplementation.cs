using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.ServiceModel;
using WinWa.IO;
using System.Data;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend.Sp;


namespace Implementationen
{
    /// <summary>
    /// Die Klasse FiliImplementation von der Basisklasse ImplementationenBasis des Namespaces Implementationen
    /// </summary>
    public class FiliImplementation : ImplementationenBasis<Fili, IFiliMapper>, IFiliService
    {
        /// <summary>
        /// Supplies the user's role, which limits the branches returned by
        /// HoleAlleFuerBerechtigung.
        /// </summary>
        private readonly IBenutzerRollenService _BenutzerRollenService;

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FiliImplementation
        /// </summary>
        public FiliImplementation()
            : this(DatenMapperFabrik.Erzeuge<IFiliMapper>(),
                new BenutzerRollenImplementation())
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FiliImplementation
        /// </summary>
        /// <param name="mapper">Der IFiliMapper.</param>
        /// <param name="benutzerRollenService">Der IBenutzerRollenService.</param>
        public FiliImplementation(IFiliMapper mapper, IBenutzerRollenService benutzerRollenService)
            : base(mapper)
        {
            _BenutzerRollenService = benutzerRollenService;
        }

        /// <summary>
        /// Ermittelt die Filialnummern der Filialen, welche in den mit 'FiliUeber' markierten Filialen enthalten sind.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="temptab">Der Name der temporären Tabelle, in welcher die Filialnummern nach Rückgabe durch die Datenbank, in der Reihenfolge ihrer Anordnung in der Tabelle, gespeichert sind.</param>
        /// <returns>Eine Liste von Werten, den zurückgegebenen Filialnummern.</returns>
        public IList<decimal> ErmittelFiliFiliUeber(ServerParameter serverParameter, string temptab)
        {
            // Failures are logged and then swallowed. The caller gets an empty list and cannot
            // tell an error from a result with no branches.
            try
            {
                return Mapper.ErmittelFiliFiliUeber(serverParameter, temptab);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "FiliImplementation");
            }

            return new List<decimal>();
        }

        /// <summary>
        /// Holt alle Instanzen der Klasse Fili für die für den Benutzer vorgesehenen Filialen,
        /// entsprechend der Gültigkeit für den Benutzer.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Eine ObservableCollection von Instanzen der Klasse Fili.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public virtual ObservableCollection<Fili> HoleAlleFuerBerechtigung(ServerParameter parameter)
        {
            // The role is looked up for the editor in the parameter. DarfAlles bypasses all branch
            // restrictions.
            var benutzerRolle = _BenutzerRollenService.HoleFuerBenutzer(parameter, parameter.Editor);
            if (benutzerRolle.DarfAlles)
            {
                return HoleAlle(parameter);
            }

            // With no branch-type permission the result is an empty collection rather than every
            // branch. Otherwise only the permitted keys are loaded.
            if (!FuerKeineFilialeBerechtigt(benutzerRolle))
            {
                return HoleAlleFuerFilter(parameter, _FilialenFuerDieDerBenutzerBerechtigtIst(benutzerRolle));
            }

            return new ObservableCollection<Fili>();
        }

        /// <summary>
        /// Holt eine Liste der Fili sortiert.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Die Liste von Instanzen der Klasse Fili.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter)
        {
            return Mapper.HoleSortierteKurzlisteDerFilialen(parameter);
        }

        /// <summary>
        /// Holt die gefilterten Filialen in einer Kurz-Liste.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="filterkriterien">Die zu verwendenden Filterkriterien,</param>
        /// <returns>Die Liste mit den im Filter gefundenen Filialen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleKurzlisteDerFilialenMitFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Holt die gefilterten Filialen mit Bezeichnung.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="filterkriterien">Die zu verwendenden Filterkriterien,</param>
        /// <returns>Die Liste mit den im Filter gefundenen Filialen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Fili> HoleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Ermittelt die höchste in den Filialen vergebene Filialnummer.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <returns>Die höchste vergebene Filialnummer.</returns>
        public decimal ErmittleMaxFilialnummer(ServerParameter parameter)
        {
            return Mapper.ErmittleMaxFilialnummer(parameter);
        }

        /// <summary>
        /// Prüft, ob eine Filiale bereits vorhanden ist.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="keyfili">Der ID der Filiale</param>
        /// <returns>True wenn die Filiale vorhanden ist.</returns>
        public bool IstFiliVorhanden(ServerParameter serverParameter, int keyfili)
        {
            // A key of 0 is reported as present without querying the database.
            if (keyfili == 0)
            {
                return true;
            }

            // The filter matches only rows whose delete editor and delete date are both null, so
            // deleted branches do not count as present.
            var filter = _ErstelleFilterFuerVorhandenenKeyFili(keyfili);
            var liste = HoleAlleFuerFilter(serverParameter, filter);

            return liste != null && liste.Any();
        }

        /// <summary>
        /// Prüft, ob die GLN bereits bei einer Filiale vorhanden ist.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="iln">Die zu prüfende GLN</param>
        /// <param name="keyFili">Die Filiale bei der vorhanden ist.</param>
        /// <returns>True wenn die Filiale vorhanden ist.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool IstGlnVorhanden(ServerParameter serverParameter, string iln, int keyFili)
        {
            // An empty or whitespace GLN is never reported as taken, and no lookup is made for it.
            if (string.IsNullOrWhiteSpace(iln))
            {
                return false;
            }

            var result = HoleFuerIln(serverParameter, iln);

            if (result == null || !result.Any())
            {
                return false;
            }

            // A GLN found only on the branch with keyFili does not count as a duplicate. Only a
            // different branch key makes this true.
            return result.Any(fili => fili.fili_key_fili != keyFili);
        }

        /// <summary>
        /// Prüft, ob die FiliNummer bereits vergeben ist.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="filiFili">Die zu prüfende Filialnummer</param>
        /// <param name="keyFili">Die Filiale bei der vorhanden ist.</param>
        /// <returns>True wenn die Filialnummer vorhanden ist.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool WirdDieFilialNummerBereitsVerwendet(ServerParameter serverParameter, decimal filiFili, int keyFili)
        {
            // Deleted branches are included here, so a branch number stays taken after its branch
            // is deleted. IstFiliVorhanden works the other way and ignores deleted rows.
            var result = _HoleAlleInklusiveGeloeschteFuerFilter(serverParameter, _ErstelleFiliFilter(filiFili));

            if (result == null || !result.Any())
            {
                return false;
            }

            // The branch being edited may keep its own number. The method returns true only if
            // another branch key uses it.
            return result.Any(fili => fili.fili_key_fili != keyFili);
        }

        /// <summary>
        /// Unlike the other branch reads, this one rethrows after logging. With no criteria it
        /// returns the full HoleAlle result instead of an empty list.
        /// </summary>
        private ObservableCollection<Fili> _HoleAlleInklusiveGeloeschteFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            try
            {
                _ErstelleBenoetigtenMapper(parameter);
                if (filterkriterien.HatElemente())
                {
                    return Mapper.HoleAlleInklusiveGeloeschteFuerFilter(parameter, filterkriterien);
                }

                return Mapper.HoleAlle(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId);
                throw;
            }
        }

        /// <summary>
        /// All three criteria are ANDed. The key must match and neither delete field may be set.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerVorhandenenKeyFili(int keyFili)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.FilterTypAnd,
                    Operator.Gleich,
                    GetPropertyName<Fili>(x => x.fili_key_fili),
                    keyFili
                    ),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.FilterTypAnd,
                    Operator.IstNull,
                    GetPropertyName<Fili>(x => x.fili_deleditor),
                    null),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.FilterTypAnd,
                    Operator.IstNull,
                    GetPropertyName<Fili>(x => x.fili_deldat),
                    null)
            };
        }

        private IList<Filterkriterium> _ErstelleFiliFilter(decimal filiFili)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.FilterTypAnd,
                    Operator.Gleich,
                    GetPropertyName<Fili>(x => x.fili_fili),
                    filiFili
                    )
            };
        }

        /// <summary>
        /// Gibt alle Filialen für die angegebene GLN zurück.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="iln">Die GLN.</param>
        /// <returns>Die Liste der Filialen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Fili> HoleFuerIln(ServerParameter parameter, string iln)
        {
            return Mapper.HoleFuerIln(parameter, iln);
        }

        /// <summary>
        /// Holt die Filiale für den Key.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="keyFili">Der Schlüssel.</param>
        /// <returns>Die Filiale.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Fili HoleFuerKeyFili(ServerParameter parameter, int keyFili)
        {
            // Returns null when no branch has this key.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(
                Filtertyp.FilterTypAnd,
                Operator.Gleich,
                GetPropertyName<Fili>(f => f.fili_key_fili),
                keyFili)).FirstOrDefault();
        }

        /// <summary>
        /// Holt die Filialen mit der angegebenen Filiale-Kurzbezeichnung.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="filiKurz">Die Filiale-Kurzbezeichnung.</param>
        /// <returns>Die Liste der Filialen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Fili> HoleFuerFiliKurz(ServerParameter parameter, string filiKurz)
        {
            // A null or empty short name returns an empty list without a query.
            if (!string.IsNullOrEmpty(filiKurz))
            {
                return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(
                    Filtertyp.FilterTypAnd,
                    Operator.Gleich,
                    GetPropertyName<Fili>(f => f.fili_kurz),
                    filiKurz)).ToList();
            }

            return new List<Fili>();
        }

        /// <summary>
        /// Speichert eine Instanz der Klasse Fili und gibt evtl vorhandene Fehler zurück.
        /// </summary>
        /// <param name="parameter">Der Serverparameter.</param>
        /// <param name="element">Die zu speichernde Instanz von Fili.</param>
        /// <returns>Eine Liste mit Fehlern.</returns>
        public override FehlerObjekt Speichere(ServerParameter parameter, Fili element)
        {
            // Null values in not-null fields become empty strings before saving, so the save does
            // not fail on them.
            element.SetzeNotNullFelderAufLeerstringWennSieNullSind();
            // A deleted element keeps its previous edit date and editor. Only other statuses get
            // the current time and the caller's editor.
            if (element.Status != ElementStatus.Geloescht)
            {
                element.fili_editdat = DatumsHelper.Jetzt();
                element.fili_editor = parameter.Editor;
            }

            return base.Speichere(parameter, element);
        }

        private bool FuerKeineFilialeBerechtigt(BenutzerRolle benutzerRolle)
        {
            return benutzerRolle.Systemberechtigungen.All(x => x.Art != Sybe.Arten.Filiale);
        }

        private IList<Filterkriterium> _FilialenFuerDieDerBenutzerBerechtigtIst(BenutzerRolle benutzerRolle)
        {
            return FilterkriterienFuerSelectIn(
                    GetPropertyName<Fili>(x => x.fili_key_fili),
                    KommaSeparierterStringVonSchluesselnDerFilialenFuerDieDerBenutzerBerechtigtIst(benutzerRolle)
                    );
        }

        private string KommaSeparierterStringVonSchluesselnDerFilialenFuerDieDerBenutzerBerechtigtIst(BenutzerRolle benutzerRolle)
        {
            // Joins the permission keys of type Filiale for the SELECT IN filter. For example,
            // permissions with keys 3 and 7 give "3,7".
            return string.Join(",",
                    benutzerRolle.Systemberechtigungen.Where(x => x.Art == Sybe.Arten.Filiale).Select(y => y.sybe_key_berechtigung));
        }

        private IList<Filterkriterium> FilterkriterienFuerSelectIn(string tabellenFeld, object wert)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                Filtertyp = Filtertyp.FilterTypAnd,
                Operator = Operator.SelectIn,
                Tabellenfeld = tabellenFeld,
                Wert = wert
                    }
            };
        }
    }
}
