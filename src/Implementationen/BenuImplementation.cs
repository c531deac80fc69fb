using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ElvoNex.Resourcen;
using ElvoNex;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="BenuService"/>.
    /// </summary>
    public class BenuImplementation : ImplementationenBasis<Benu, IBenuMapper>, IBenuService
    {
        #region Fields.
        /// <summary>
        /// Set by _Initialisiere on every Speichere call and read only in _NeuenBenutzerSpeichern,
        /// so that path always runs after _Initialisiere.
        /// </summary>
        private WinWaResourcenManager _ResourcenManager;
        #endregion Fields.

        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BenuImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Benu-Mapper für die Datenbankvorgänge.</param>
        public BenuImplementation( IBenuMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BenuImplementation"/>-Klasse.
        /// </summary>
        public BenuImplementation() : base(new BenuMapper())
        {
        }
        #endregion Constructors.

        #region Interface:IBenuService
        /// <summary>
        /// Liefert alle Benutzer die die angegebene Rolle in der Benutzergruppe des Benutzers haben.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        /// <returns>ObservableCollection mit den gefunden Objekten.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Benu> HoleAlleInRolle(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleInRolle(parameter, filterkriterien);
        }

        /// <summary>
        /// Ermittelt die letzte Schlüsselnummer für User und gibt den um Eins erhöhten Schlüssel zurück.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt HoleNeueUserId(ServerParameter parameter)
        {
            var fehlerObjekt = new FehlerObjekt();
            try
            {
                // The next id is the last stored id plus one, formatted culture-invariant, e.g.
                // last id 41 gives "42". Errors are logged and returned in the FehlerObjekt, not
                // thrown.
                fehlerObjekt.EingefuegterSchluessel = ( Mapper.HoleLetzteUserId(parameter ) + 1 ).ToString( CultureInfo.InvariantCulture );
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag( LogLevel.Error, ex.ToString(), parameter.UserId, "IPOS", null );
                fehlerObjekt.Add(ex.Message, null );
            }

            return fehlerObjekt;
        }
        #endregion Interface:IBenuService

        #region Overrides.
        /// <summary>
        /// Liefert alle <see cref="Benu"/> zurück.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        /// <returns>ObservableCollection mit den gefunden <see cref="Benu"/>s.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<Benu> HoleAlle(ServerParameter parameter)
        {
            // Unlike Mapper.HoleAlle, this excludes entries with benu_recordtyp 2 and entries with
            // a deletion date.
            return Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, _ErstelleFilterFuerRecordTypUndDelDat());
        }

        /// <summary>
        /// Erstellt den Filter der festlegt, nur WinWa User zu ermittlen.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerRecordTypUndDelDat()
        {
            return new List<Filterkriterium>
                       {
                           Filterkriterium.FilterkriteriumFuer( Filtertyp.Fensterflex, Operator.Ungleich, "benu_recordtyp", 2 ),
                           Filterkriterium.FilterkriteriumFuer( Filtertyp.Fensterflex, Operator.IstNull, "benu_DelDat", null )
                       };
        }
        /// <summary>
        /// Speichert die <see cref="Benu"/>.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, Benu element)
        {
            // Must run before _NeuenBenutzerSpeichern, which reads _ResourcenManager for its error
            // text.
            _Initialisiere( parameter );
            // Only new users get the duplicate check and the defaults below. Any other status is
            // saved unchanged by the base.
            if (element.Status == ElementStatus.Neu)
            {
                return _NeuenBenutzerSpeichern(parameter, element);
            }

            return base.Speichere(parameter, element);
        }

        /// <summary>
        /// Initialisiert die Implementation.
        /// </summary>
        private void _Initialisiere(ServerParameter parameter)
        {
            _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager( parameter.Sprache );
        }

        /// <summary>
        /// Speichert einen neuen <see cref="Benu"/>.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        /// <param name="element">Der zu speichernde <see cref="Benu"/>.</param>
        /// <returns>Ein <see cref="FehlerObjekt"/>.</returns>
        private FehlerObjekt _NeuenBenutzerSpeichern( ServerParameter parameter, Benu element)
        {
            var result = new FehlerObjekt();
            // A taken user id aborts with a localized message and nothing is saved.
            if (_UserIdSchonVergeben(parameter, element))
            {
                result.Add(string.Format(_ResourcenManager["KennzeichenVergeben"]));
                return result;
            }
            // New users always start with an empty password, whatever the client sent.
            element.benu_passwort = string.Empty;

            // Sysop keeps its record type. Any other type is forced to WinwaUser.
            if (element.benu_recordtyp != (int)RecordTyp.Sysop)
            {
                element.benu_recordtyp = (int)RecordTyp.WinwaUser;            
            }

            element.benu_editor = parameter.Editor;
            result = base.Speichere(parameter, element);

            return result;
        }

        /// <summary>
        /// Prüft ob der <see cref="Benu"/>-Eintrag bereits vorhanden ist.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        /// <param name="element">Der zu prüfende <see cref="Benu"/>.</param>
        /// <returns>True, wenn der <see cref="Benu"/> Eintrag bereits vorhanden ist.</returns>
        private bool _UserIdSchonVergeben( ServerParameter parameter, Benu element )
        {
            // Uses the unfiltered Mapper.HoleAlle, so soft-deleted users and record type 2 still
            // count as taken ids.
            return Mapper.HoleAlle(parameter ).Any(x => x.benu_userid == element.benu_userid);            
        }

        /// <summary>
        /// Löscht das angegebene Element.
        /// </summary>
        /// <param name="parameter">Server-Paramter.</param>
        /// <param name="element">Das zu löschende Element.</param>
        /// <returns>Das Fehlerobjekt des Vorgangs.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Loesche(ServerParameter parameter, Benu element)
        {
            var result = new FehlerObjekt();
            // An element that was never saved has no row, so an empty result is returned.
            if( element.Status == ElementStatus.Neu )
            {
                return result;
            }
            try
            {
                // Soft delete: the row is kept and saved with a deletion date and editor, which
                // the HoleAlle filter then hides.
                element.benu_deldat = DateTime.Now;
                element.benu_deleditor = parameter.Editor;
                result = base.Speichere(parameter, element);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag( LogLevel.Error, ex.ToString(), parameter.UserId, "IPOS", null );
                result.Add(ex.Message, null );
            }

            return result;
        }

        /// <summary>
        /// Prüft ob der Benutzer vorhanden ist. 
        /// </summary>
        /// <returns>Wenn 0 übergeben wurde wird true zurückgegeben.</returns>
        public bool IstBenutzerVorhanden(ServerParameter serverParameter, short benuId)
        {
            // Id 0 counts as present without a query.
            if (benuId == 0)
            {
                return true;
            }
            var filterkriterien = _ErstelleFilterFuerVorhandenenKeyBenu(benuId);
            var benus = Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
            // A null result from the mapper counts as not present.
            return benus != null && benus.Any();
        }

        /// <summary>
        /// Matches the user id only when both deletion fields are null, so soft-deleted users are
        /// not found.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerVorhandenenKeyBenu(short key)
        {
            return new List<Filterkriterium>
                       {
                           Filterkriterium.FilterkriteriumFuer( Filtertyp.Fensterflex, Operator.Gleich, "benu_userid", key ),
                           Filterkriterium.FilterkriteriumFuer( Filtertyp.Fensterflex, Operator.IstNull, "benu_deldat", null ),
                           Filterkriterium.FilterkriteriumFuer( Filtertyp.Fensterflex, Operator.IstNull, "benu_deleditor", null )
                       };
        }
        #endregion Overrides.
    }
}
