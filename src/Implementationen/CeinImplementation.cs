/*
 * Loads settings rows per form, combining the user's own rows (cein_userid equal to the
 * parameter's Editor) with standard rows stored under user id 0. HoleAlleEinstellungenFuer returns
 * all user rows plus each standard row whose cein_konstante the user lacks, and marks those
 * standard rows inactive when the user already has rows. For HomeControl it also adds per-branch
 * rows and renumbers them. HoleAktiveEinstellungenFuer returns the user's active rows, or the
 * standard ones when the user has none. Both public methods first store the parameter in a field
 * that the private helpers read along with the list fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class CeinImplementation : ImplementationenBasis<Cein, ICeinMapper>, ICeinService
    {

        /// <summary>
        /// Standard rows (user id 0) of the current form, set by _HoleAlleEinstellungenFuer and
        /// then extended and renumbered.
        /// </summary>
        private ObservableCollection<Cein> _StandardListe;
        private ObservableCollection<Cein> _UserListe;
        /// <summary>
        /// The current user's per-branch rows; the renumbering uses them to decide which branch
        /// entries go last.
        /// </summary>
        private ObservableCollection<Cein> _ListeNeuAngelegt;
        private ServerParameter _ServerParameter;
        /// <summary>
        /// True when the user has rows of their own, which makes the standard rows added to the
        /// result inactive.
        /// </summary>
        private bool _UserHatBereitsEinstellungen;

        public CeinImplementation() : base(new CeinMapper())
        {
        }

        public CeinImplementation(ICeinMapper mapper) : base(mapper)
        {
        }

        public CeinImplementation(ICeinMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Cein> HoleAlleEinstellungenFuer(ServerParameter serverParameter, string formular)
        {
            // A null parameter throws ArgumentNullException before anything is read.
            _PruefeUndSpeichereParameter(serverParameter);
            return _HoleAlleEinstellungenFuer(formular);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Cein> HoleAktiveEinstellungenFuer(ServerParameter serverParameter, string formular)
        {
            _PruefeUndSpeichereParameter(serverParameter);
            return _HoleAktiveEinstellungenFuer(formular);
        }


        private ObservableCollection<Cein> _HoleAlleEinstellungenFuer(string formular)
        {
            // A null mapper result becomes an empty collection, so the later AddRange and Any
            // calls have a list to work on.
            _StandardListe = Mapper.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuer(formular, 0)) ?? new ObservableCollection<Cein>();
            _UserListe = Mapper.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuer(formular, _ServerParameter.Editor)) ?? new ObservableCollection<Cein>();
            // The comparison is case-sensitive, and formular must not be null here because Equals
            // is called on it.
            if (formular.Equals("HomeControl"))
            {
                _ErweitereListenUmEinstellungenFuerFilialen();
            }
            return new ObservableCollection<Cein>(_ErstelleListeAllerKacheln());
        }

        private void _ErweitereListenUmEinstellungenFuerFilialen()
        {
            // Adds the standard per-branch rows, those read for user id 0.
            _StandardListe.AddRange(Mapper.HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(_ServerParameter, 0));
            // The user's per-branch rows are kept in _ListeNeuAngelegt as well as appended to the
            // user list, because the sort below uses them to order the entries.
            _ListeNeuAngelegt = Mapper.HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(_ServerParameter, _ServerParameter.Editor);
            _UserListe.AddRange(_ListeNeuAngelegt);
            _SortiereEinstellungenFuerFilialenIn(_StandardListe);
            _SortiereEinstellungenFuerFilialenIn(_UserListe);
        }

        private void _SortiereEinstellungenFuerFilialenIn(IEnumerable<Cein> liste)
        {
            // Numbering starts at 1 for each list and is a byte, so it wraps after 255.
            byte lfdNr = 0;
            // Builds the array once so that both loops enumerate the same snapshot without reading
            // the source twice.
            var cein = liste as Cein[] ?? liste.ToArray();
            // First pass numbers the HomeKachelUmsatzGesternFiliale rows whose cein_inhalt is not
            // among the user's per-branch rows, ordered by cein_inhalt. Example: standard inhalts
            // A, B, C and a user row B give A=1 and C=2 here, then B=3 in the second loop.
            foreach (var einstellung in cein.Where(x => x.cein_konstante.Equals("HomeKachelUmsatzGesternFiliale"))
                .OrderBy(y => y.cein_inhalt)
                .Where(cein1 => _ListeNeuAngelegt.All(x => x.cein_inhalt != cein1.cein_inhalt)))
            {
                einstellung.cein_lfdnr = ++lfdNr;
            }
            // The second pass continues the same counter for rows that match a user per-branch
            // row, so those follow all the others.
            foreach (var einstellung in cein.Where(x => x.cein_konstante.Equals("HomeKachelUmsatzGesternFiliale"))
                .OrderBy(y => y.cein_inhalt)
                .Where(cein1 => _ListeNeuAngelegt.Any(x => x.cein_inhalt == cein1.cein_inhalt)))
            {
                einstellung.cein_lfdnr = ++lfdNr;
            }
        }

        private List<Cein> _ErstelleListeAllerKacheln()
        {
            // Taken before standard rows are merged, so it reflects only the user's own rows.
            _UserHatBereitsEinstellungen = _UserListe.Any();
            var controlList = new List<Cein>(_UserListe);
            if (_StandardListe == null || !_StandardListe.Any())
            {
                return controlList;
            }
            // Standard rows are appended after all user rows.
            controlList.AddRange(_FuegeStandardControlsHinzu());
            return controlList;
        }

        private IEnumerable<Cein> _FuegeStandardControlsHinzu()
        {
            var menueBereitsVorhanden = false;
            var neueListe = new List<Cein>();
            foreach (var standardControl in _StandardListe)
            {
                // Only the first standard HomeKachelMenue row is considered; later ones are
                // skipped even when the first was not added.
                if (menueBereitsVorhanden && _IstEsEinMenue(standardControl))
                {
                    continue;
                }
                menueBereitsVorhanden = menueBereitsVorhanden || _IstEsEinMenue(standardControl);
                // User and standard rows are matched by cein_konstante only.
                var userControl = _UserListe.FirstOrDefault(x => x.cein_konstante == standardControl.cein_konstante);
                if (_UserHatBereitsEinstellungen)
                {
                    // Sets cein_aktiv on the standard object itself, including rows that are then
                    // dropped because the user has the same konstante.
                    standardControl.cein_aktiv = false;
                }
                if (userControl == null)
                {
                    neueListe.Add(standardControl);
                }
            }
            return neueListe;
        }

        private ObservableCollection<Cein> _HoleAktiveEinstellungenFuer(string formular)
        {
            // The user's active rows take precedence, and the standard rows under user id 0 are
            // read only when that list is empty.
            var liste = _HoleListeFuer(formular, _ServerParameter.Editor);
            if (liste.Any())
            {
                return liste;
            }
            liste = _HoleListeFuer(formular, 0);
            return liste;
        }

        private ObservableCollection<Cein> _HoleListeFuer(string formular, short userId)
        {
            var menueBereitsHinzugefuegt = false;
            var filter = _ErstelleFilterFuerAktiveControlsUnd(formular, userId);
            var umsaetze = Mapper.HoleAlleFuerFilter(_ServerParameter, filter);
            var newList = new ObservableCollection<Cein>();
            foreach (var einstellung in umsaetze)
            {
                // Keeps only the first HomeKachelMenue row in the order the mapper returns them.
                if (menueBereitsHinzugefuegt && _IstEsEinMenue(einstellung))
                {
                    continue;
                }
                menueBereitsHinzugefuegt = menueBereitsHinzugefuegt || _IstEsEinMenue(einstellung);
                newList.Add(einstellung);
            }
            return newList;
        }

        private void _PruefeUndSpeichereParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }

        private IList<Filterkriterium> _ErstelleFilterFuerAktiveControlsUnd(string formular, short userId)
        {
            var liste = _ErstelleFilterFuer(formular, userId);
            // Adds the condition cein_aktiv equals true to the filter on form and user.
            liste.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Tabelle, Operator.Gleich, "cein_aktiv", true));
            return liste;
        }
        
        private IList<Filterkriterium> _ErstelleFilterFuer(string formular, short userId)
        {
            // Returns a new list on each call, so callers can add criteria to it.
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Tabelle, Operator.Gleich, "cein_formular", formular),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Tabelle, Operator.Gleich, "cein_userid", userId)
            };
        }

        private bool _IstEsEinMenue(Cein standardControl)
        {
            return standardControl.cein_konstante == "HomeKachelMenue";
        }
    }
}
