/*
 * Handles Land records and needs the current mandant's row from IMansService, filtered by
 * mans_mandant, for several fallbacks. An ISO code is turned by the ISO mapper into stored codes,
 * which become an IN filter; a single match is returned, otherwise the mandant's own land is
 * preferred, built from its mans_land and mans_spr when nothing matches. Saving assigns the next
 * land number to a new entry and marks it with type 1 when it is the mandant's land. Deletes turn
 * a database error about referencing adre rows into a specific message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class LandImplementation : ImplementationenBasis<Land, ILandMapper>, ILandService
    {
        private readonly ILandIsoMapper _IsoMapper;
        private readonly IMansService _MansService;
        /// <summary>
        /// Quoted IN list from the latest _ErstelleFilterAusListe call, read only by the error log
        /// in _HoleLandUeberFilter, so it must be set before that lookup.
        /// </summary>
        private string _SuchLand;

        public LandImplementation() 
            : this(new LandMapper(), new LandIsoMapper(), new MansImplementation())
        { }

        public LandImplementation(ILandMapper mapper, ILandIsoMapper isoMapper, IMansService mansService)
            : base(mapper)
        {
            _IsoMapper = isoMapper;
            _MansService = mansService;
        }

        public bool IstLandVorhanden(ServerParameter serverParameter, string land)
        {
            // A null or empty code is reported as missing without a query.
            if (string.IsNullOrEmpty(land)) return false;
            var laender = Mapper.HoleAlleFuerFilter(serverParameter, _ErstelleLandFilterKriterien(land));
            return laender != null && laender.Any();
        }

        public Land ErmittelDbLandAusIsoLand(ServerParameter serverParameter, string isoLand)
        {
            var ergebnis = _IsoMapper.ErstelleWerteListeAus2StellenIso(serverParameter, isoLand);
            // No stored code for the ISO value falls back to the mandant's land, built rather than
            // loaded.
            if (ergebnis.Count == 0) return _HoleLandFuerMandanten(serverParameter);
            var filter = _ErstelleFilterAusListe(ergebnis);
            return _HoleLandUeberFilter(serverParameter, filter);
        }

        private List<Filterkriterium> _ErstelleFilterAusListe(IEnumerable<string> ergebnis)
        {
            var suchLand = string.Empty;
            foreach (var suchWert in ergebnis)
            {
                if (suchLand.Length > 0) suchLand += ", ";
                // Each value is trimmed, its single quotes doubled, wrapped in quotes and joined
                // by ", ": "AT " and "DE" give 'AT', 'DE', and a'b becomes 'a''b'.
                suchLand += "'" + suchWert.Trim().Replace("'", "''") + "'";
            }
            _SuchLand = suchLand;
            var filterkriterium = new List<Filterkriterium>() 
            { new Filterkriterium() 
                {
                    // The quoted list is the value of a SelectIn test on land_land.
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "land_land",
                    Operator = Operator.SelectIn,
                    Wert = suchLand 
                }
            };
            return filterkriterium;
        }

        private Land _HoleLandUeberFilter(ServerParameter serverParameter, IList<Filterkriterium> filter)
        {
            try
            {
                var liste = Mapper.HoleAlleFuerFilter(serverParameter, filter);
                return _ErmittleLandAus(serverParameter, liste);
            }
            catch (Exception)
            {
                // Logs the IN list that failed and rethrows the original exception.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, string.Format("Beim Holen des Landes für den Filter <{0}> ist ein Fehler aufgetreten.", _SuchLand), serverParameter.UserId);
                throw;
            }
        }

        private Land _ErmittleLandAus(ServerParameter serverParameter, ObservableCollection<Land> liste)
        {
            // Exactly one match is returned directly; null, none or several go through the mandant
            // check.
            if (liste != null && liste.Count.Equals(1)) return liste[0];
            return _ErmittleLandUeberMandanten(serverParameter, liste);
        }

        private Land _ErmittleLandUeberMandanten(ServerParameter serverParameter, IList<Land> liste)
        {
            // Loaded before the list is checked, so a missing mandant throws even when matches
            // exist.
            var mandantenLand = _HoleLandFuerMandanten(serverParameter);
            if (liste == null || !liste.Any()) return mandantenLand;
            // Prefers the match with the mandant's code, else the first: for DE and AT with
            // mandant AT it returns AT, for DE and CH it returns DE.
            var land = liste.FirstOrDefault(l => l.land_land == mandantenLand.land_land);
            return land ?? liste.FirstOrDefault();
        }

        private Mans _ErmittleMandant(ServerParameter serverParameter)
        {
            var filter = _ErstelleMandantFilterKriterien(serverParameter);
            var ergebnis = _MansService.HoleAlleFuerFilter(serverParameter, filter);
            if (ergebnis == null || !ergebnis.Any())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error,
                    "Es konnten keine Mandanteninformationen ermittelt werden.", serverParameter.UserId);
                // A missing mandant row is an error for every caller, logged and thrown as
                // InvalidDataException.
                throw new InvalidDataException("Es konnten keine Mandanteninformationen ermittelt werden.");
            }
            return ergebnis.FirstOrDefault();
        }

        private Land _HoleLandFuerMandanten(ServerParameter serverParameter)
        {
            var mandant = _ErmittleMandant(serverParameter);
            // Only land_land and land_spr are set; the result is not read from the Land table.
            return new Land()
            {
                land_land = mandant.mans_land,
                land_spr = mandant.mans_spr
            };
        }

        private IList<Filterkriterium> _ErstelleLandFilterKriterien(string land)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "land_land",
                    Operator = Operator.Gleich,
                    Wert = land
                }
            };
        }

        private IList<Filterkriterium> _ErstelleMandantFilterKriterien(ServerParameter serverParameter)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Und,
                    Tabellenfeld = "mans_mandant",
                    Operator = Operator.Gleich,
                    Wert = serverParameter.Mandant
                }
            };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Land> liste)
        {
            try
            {
                // Only the first Initial entry gets a number and type here; other entries go to
                // base.SpeichereListe unchanged.
                if (liste.Any(x => x.Status == ElementStatus.Initial))
                {
                    var neues = liste.First(x => x.Status == ElementStatus.Initial);
                    _TrageSchluesselEinIn(parameter, neues);
                }
                return base.SpeichereListe(parameter, liste);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, parameter.UserId);
                // Any exception, including a missing mandant, comes back as a FehlerObjekt
                // carrying its message.
                return new FehlerObjekt(exception.Message);
            }
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Land element)
        {
            var maxNr = Mapper.ErmittleMaxLandLandNummer(parameter);
            // The number is read at save time and incremented: a maximum of 57 gives 58.
            element.land_landnr = ++maxNr;
            _ErmittleLandTyp(parameter, element);
        }

        private void _ErmittleLandTyp(ServerParameter parameter, Land element)
        {
            var mandant = _ErmittleMandant(parameter);
            // land_typ becomes 1 only when the code equals the mandant's land; otherwise it is
            // left as it was.
            if (mandant != null && element != null && element.land_land == mandant.mans_land)
                element.land_typ = 1; // FENNEBEX-Land!
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Loesche(ServerParameter parameter, Land element)
        {
            try
            {
                _ErstelleBenoetigtenMapper(parameter);
                Mapper.Loesche(parameter, element);
                // The mapper's collected errors are returned if present, else an empty
                // FehlerObjekt.
                return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, parameter.UserId);
                // A delete blocked by existing adre rows is recognised by its message text and
                // gets its own resource text; every other failure gets the generic one.
                return e.Message.Contains("Cannot DELETE land because adre exists") ?
                    new FehlerObjekt(StaticsResourcen.Resourcen["DiesesLandWirdVerwendetkannNichtGeloeschtWerden"])
                    : new FehlerObjekt(StaticsResourcen.Resourcen["EintragKannNichtGeloeschtWerden"]);
            }
        }
    }
}
