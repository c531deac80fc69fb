/*
 * Serves the voucher history: both public operations turn one filter parameter into the same list
 * of filter criteria through _ErstelleFilter. The query loads matching entries through the mapper,
 * while the export hands the criteria to a separate export implementation and returns its string.
 * Errors never leave these methods as exceptions; they come back as failed Ergebnis values. Only
 * the query prepares the mapper first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen {
    /// <summary>
    ///     Implementierung von <see cref="GutscheinHistorie"/>
    /// </summary>
    public class GutscheinHistorieImplementation
        : ImplementationenBasis<GutscheinHistorie, IGutscheinHistorieMapper>,
            IGutscheinHistorieService {

        /// <summary>
        /// Export helper. The parameterless and session-factory constructors create it here, and
        /// the two-argument mapper constructor takes it from the caller instead.
        /// </summary>
        private readonly IGutscheinHistorieExportImplementation _GutscheinHistorieExportImplementation;

        #region Konstruktoren

        /// <summary>
        ///     Standard Konstruktor
        /// </summary>
        public GutscheinHistorieImplementation() : base(null) {
            // The base receives no mapper here, so a factory delegate for creating one is stored
            // instead.
            _Erzeuge = DatenMapperFabrik.Erzeuge<IGutscheinHistorieMapper>;
            _GutscheinHistorieExportImplementation = new GutscheinHistorieExportImplementation();
        }

        public GutscheinHistorieImplementation(
            IGutscheinHistorieMapper mapper,
            IGutscheinHistorieExportImplementation gutscheinHistorieExportImplementation) : base(mapper) {
            _GutscheinHistorieExportImplementation = gutscheinHistorieExportImplementation;
        }

        public GutscheinHistorieImplementation(IGutscheinHistorieMapper mapper, IDbSessionFactory sessionFactory) :
            base(mapper, sessionFactory) {
            _GutscheinHistorieExportImplementation = new GutscheinHistorieExportImplementation();
        }

        #endregion

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<GutscheinHistorie>> HoleGutscheinHistorie(ServerParameter serverParameter, GutscheinHistorieFilterParameter filterParameter) {
            try {
                // Called before Mapper is read, so the mapper for this server parameter is
                // prepared before the lookup.
                _ErstelleBenoetigtenMapper(serverParameter);

                var filter = _ErstelleFilter(filterParameter);

                var gutscheinHistorieListe = Mapper.HoleAlleFuerFilter(serverParameter, filter);

                return Ergebnis<ObservableCollection<GutscheinHistorie>>.Erfolg(gutscheinHistorieListe);
            }
            catch (Exception exception) {
                // The exception is logged with the caller's user id, but the caller only gets the
                // generic resource message, not the exception details.
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
                return Ergebnis<ObservableCollection<GutscheinHistorie>>.UnerwarteterFehler(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"]);
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<string> GutscheineHistorieExportieren(ServerParameter serverParameter,
            GutscheinHistorieFilterParameter filterParameter) {

            try {
                var filter = _ErstelleFilter(filterParameter);

                var exportiereMit = _GutscheinHistorieExportImplementation.Exportiere(serverParameter, filter);

                // A null or empty export string counts as failure and gets the generic message;
                // any other string is returned as the result.
                return string.IsNullOrEmpty(exportiereMit)
                    ? Ergebnis<string>.Fehlschlag(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], null)
                    : Ergebnis<string>.Erfolg(exportiereMit);
            }
            catch (Exception exception) {
                // Unlike the query, nothing is logged here; the exception itself travels in the
                // failed result.
                return Ergebnis<string>.Fehlschlag(exception);
            }
        }

        /// <summary>
        /// Each filled field adds exactly one criterion, so an all-empty parameter gives an empty
        /// list. A null filterParameter throws here, which both callers catch.
        /// </summary>
        private static List<Filterkriterium> _ErstelleFilter(GutscheinHistorieFilterParameter filterParameter) {
            var filter = new List<Filterkriterium>();

            if (!string.IsNullOrEmpty(filterParameter.Gutscheinnummer)) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.Like,
                    "guth_nummer",
                    filterParameter.Gutscheinnummer.PasseAnFuerInSuche()));
            }

            if (filterParameter.KeyKund != null) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.Gleich,
                    "guth_bon_kunde",
                    filterParameter.KeyKund));
            }

            // The branch is compared against guth_bon_key_fili and falls back to guth_key_fili
            // where that column is null.
            if (filterParameter.KeyFili != null) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.Gleich,
                    "ISNULL(guth_bon_key_fili, guth_key_fili)",
                    filterParameter.KeyFili));
            }

            // Commas become dots before the search adjustment, so "12,5" is searched as "12.5".
            if (!string.IsNullOrEmpty(filterParameter.Bonnr)) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.Like,
                    "guth_kassenbonnummer",
                    filterParameter.Bonnr.Replace(",", ".").PasseAnFuerInSuche()));
            }

            // The lower bound starts at midnight of DatumVon, so that whole day is included.
            if (filterParameter.DatumVon != null) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.GroesserGleich,
                    "guth_Editdat",
                    filterParameter.DatumVon.Value.SetzeZeitAufTagesAnfang()));
            }

            // One day is added, then the time is cut to midnight and compared with
            // strictly-less-than. Any time on day D becomes "before midnight of D+1", so all of
            // day D is included.
            if (filterParameter.DatumBis != null) {
                filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Dynamisch,
                    Operator.KleinerAls,
                    "guth_Editdat",
                    (filterParameter.DatumBis.Value.AddDays(1)).SetzeZeitAufTagesAnfang()));
            }

            return filter;
        }
    }
}
