/*
 * Loads and saves a grouped set of article sales conditions: three option values, corner price
 * levels, add-ons, sales conditions and the first client master record. Loading assembles these
 * from the injected services and also resolves reason texts through the reduction service. Saving
 * writes the same parts back through the same services, apart from the reduction service, and
 * collects their errors. The option numbers 351, 350 and 352 connect the option table to the
 * Rundungsart, KleinsteMuenzeinheit and ZugabeReduzierungsgrund properties in both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class ArtikelVkKonditionenImplementation : ImplementationenBasis<ArtikelVkKonditionen, IArtikelVkKonditionenMapper>, IArtikelVkKonditionenService
    {
        #region Felder

        private readonly IOptiService _OptiService;
        private readonly IAkepService _AkepService;
        private readonly IAkzuService _AkzuService;
        private readonly IAkvkService _AkvkService;
        private readonly IReduService _ReduService;
        private readonly IMansService _MansService;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Default constructor that wires a concrete implementation for every service.
        /// </summary>
        public ArtikelVkKonditionenImplementation()
            : this(new ArtikelVkKonditionenMapper(), new OptiImplementation(), new AkepImplementation(),
                new AkzuImplementation(), new AkvkImplementation(), new ReduImplementation(), new MansImplementation())
        {
        }

        /// <summary>
        /// Lets callers inject every collaborator.
        /// </summary>
        public ArtikelVkKonditionenImplementation(IArtikelVkKonditionenMapper mapper, IOptiService optiService,
            IAkepService akepService, IAkzuService akzuService, IAkvkService akvkService, IReduService reduService,
            IMansService mansService) : base(mapper)
        {
            _OptiService = optiService;
            _AkepService = akepService;
            _AkzuService = akzuService;
            _AkvkService = akvkService;
            _ReduService = reduService;
            _MansService = mansService;
        }

        /// <summary>
        /// Uses the given session factory only for the base class; the six services are still
        /// created here with their default constructors.
        /// </summary>
        public ArtikelVkKonditionenImplementation(IArtikelVkKonditionenMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _OptiService = new OptiImplementation();
            _AkepService = new AkepImplementation();
            _AkzuService = new AkzuImplementation();
            _AkvkService = new AkvkImplementation();
            _ReduService = new ReduImplementation();
            _MansService = new MansImplementation();
        }

        #endregion

        #region Interface-Implementierung (IArtikelVkKonditionenService)

        /// <summary>
        /// Any errors from the individual saves come back in element.FehlerObjekt rather than as an
        /// exception; only unexpected exceptions are logged and rethrown.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ArtikelVkKonditionen SpeichereKonditionen(ServerParameter parameter, ArtikelVkKonditionen element)
        {
            try
            {
                element.FehlerObjekt = _SpeichereKonditionen(parameter, element);
                return element;
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? string.Empty : parameter.UserId, "IPOS");
                throw;
            }
        }

        /// <summary>
        /// Each list is saved through its own service, and all their errors are merged into one
        /// FehlerObjekt, so a failure in one save does not stop the later ones.
        /// </summary>
        private FehlerObjekt _SpeichereKonditionen(ServerParameter parameter, ArtikelVkKonditionen element)
        {
            var fehlerObjekt = new FehlerObjekt();
            // The option rows are read from storage first so that existing records are updated
            // with values taken from the element.
            var optionenOptiSpeichern = _BereiteOptionenFuerSpeicherungVor(parameter, element);

            fehlerObjekt.AddRange(_OptiService.SpeichereListe(parameter, optionenOptiSpeichern));
            fehlerObjekt.AddRange(_AkepService.SpeichereListe(parameter, element.Eckpreislagen));
            fehlerObjekt.AddRange(_AkzuService.SpeichereListe(parameter, element.Zugaben));
            fehlerObjekt.AddRange(_AkvkService.SpeichereListe(parameter, element.Verkaufskonditionen));
            fehlerObjekt.AddRange(_MansService.SpeichereGwvMandantenstammdaten(parameter, element.Mandantenstammdaten));

            return fehlerObjekt;
        }

        private IList<Opti> _BereiteOptionenFuerSpeicherungVor(ServerParameter parameter, ArtikelVkKonditionen element)
        {
            // Produces "351, 350, 352", the key list that the option service accepts as one
            // string.
            string optionen = string.Format("{0}, {1}, {2}", 351, 350, 352);
            var optiList = _OptiService.HoleOptionenMitKeyListeFuer(parameter, optionen);
            foreach (Opti opti in optiList)
            {
                _SetzeOptiWert(element, opti);
            }

            return optiList;
        }

        /// <summary>
        /// Writes the matching element value into the option row in place; options with any other
        /// number keep their value.
        /// </summary>
        private static void _SetzeOptiWert(ArtikelVkKonditionen element, Opti opti)
        {
            switch (opti.opti_option)
            {
                case 351:
                    // The enum is stored as its integer, formatted with the invariant culture so
                    // the text does not depend on server locale.
                    opti.opti_wert = ((int) element.Rundungsart).ToString(CultureInfo.InvariantCulture);
                    break;
                case 350:
                    opti.opti_wert = ((int) element.KleinsteMuenzeinheit).ToString(CultureInfo.InvariantCulture);
                    break;
                case 352:
                    // A null reason is stored as an empty string.
                    opti.opti_wert = element.ZugabeReduzierungsgrund ?? string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Unlike saving, a failure here is logged and an empty ArtikelVkKonditionen is returned
        /// instead of throwing.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ArtikelVkKonditionen HoleKonditionen(ServerParameter parameter)
        {
            try
            {
                return _HoleKonditionen(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? string.Empty : parameter.UserId, "IPOS");
                return new ArtikelVkKonditionen();
            }
        }

        private ArtikelVkKonditionen _HoleKonditionen(ServerParameter parameter)
        {
            string optionen = string.Format("{0}, {1}, {2}", 351, 350, 352);
            var optionenList = _OptiService.HoleOptionenMitKeyListeFuer(parameter, optionen);
            var akepList = _AkepService.HoleAlle(parameter);

            // Only sales conditions whose akvk_key_lief equals 0 are loaded.
            var akvkList = _AkvkService.HoleAlleFuerFilter(parameter, _FilterkriterienFuerVerkaufskonditionen());
            var akzuList = _AkzuService.HoleAlle(parameter);
            var reduzierungsgrund = _HoleReduzierungsgrund(optionenList);
            // The reason code must be known first, because its description is looked up by that
            // code.
            string reduzierungsgrundBezeichnung = _HoleBezeichnungZumReduzierungsgrund(parameter, reduzierungsgrund);
            var mandantenstammdaten = _HoleMandantenstammdaten(parameter);
            return new ArtikelVkKonditionen
                       {
                           Eckpreislagen = akepList,
                           Zugaben = akzuList,
                           Verkaufskonditionen = akvkList,
                           Rundungsart = _HoleRundungsart(optionenList),
                           ZugabeReduzierungsgrund = reduzierungsgrund,
                           ReduzierungsgrundBezeichnung = reduzierungsgrundBezeichnung,
                           KleinsteMuenzeinheit = _HoleKleinsteMuenzeinheit(optionenList),
                           Mandantenstammdaten = mandantenstammdaten
                       };
        }

        /// <summary>
        /// Only the first client record is used; a null or empty list, or a null first entry,
        /// yields an empty GwvMandantendaten.
        /// </summary>
        private GwvMandantendaten _HoleMandantenstammdaten(ServerParameter parameter)
        {
            var mandantenstammdatenList = _MansService.HoleAlle(parameter);
            if (mandantenstammdatenList == null || !mandantenstammdatenList.Any())
            {
                return new GwvMandantendaten();
            }

            var mandantenstammdaten = mandantenstammdatenList.FirstOrDefault();
            if (mandantenstammdaten == null)
            {
                return new GwvMandantendaten();
            }

            string gwvReduzierungsgrundBezeichnung = _HoleBezeichnungZumReduzierungsgrund(parameter,
                mandantenstammdaten.mans_gwv_redgru);
            return new GwvMandantendaten
                       {
                           GwvBetrag = mandantenstammdaten.mans_gwv_betrag,
                           GwvRabattProzent = mandantenstammdaten.mans_gwv_rabatt_prozent,
                           GwvRabattReduziertProzent = mandantenstammdaten.mans_gwv_rabatt_reduziert_prozent,
                           GwvRedgru = mandantenstammdaten.mans_gwv_redgru,
                           GwvReduzierungsgrundBezeichnung = gwvReduzierungsgrundBezeichnung
                       };
        }

        private List<Filterkriterium> _FilterkriterienFuerVerkaufskonditionen()
        {
            return Filterkriterium.FilterkriterienFuer<Akvk>(Filtertyp.EntitySql, Operator.Gleich,
                x => x.akvk_key_lief, 0);
        }

        /// <summary>
        /// A missing option 352 and an empty value both give string.Empty.
        /// </summary>
        private string _HoleReduzierungsgrund(IEnumerable<Opti> optionen)
        {
            var reduzierungsgrundOption = optionen.FirstOrDefault(x => x.opti_option == 352);
            if (reduzierungsgrundOption == null || string.IsNullOrEmpty(reduzierungsgrundOption.opti_wert))
            {
                return string.Empty;
            }

            return reduzierungsgrundOption.opti_wert;
        }

        /// <summary>
        /// Combines the code and description of the first matching reason, e.g. code "R1" with
        /// description "Bruch" gives "R1 Bruch"; no match or an empty code gives string.Empty.
        /// </summary>
        private string _HoleBezeichnungZumReduzierungsgrund(ServerParameter serverParameter, string reduzierungsGrund)
        {
            if (reduzierungsGrund == null || string.IsNullOrEmpty(reduzierungsGrund))
            {
                return string.Empty;
            }

            var reduzierungsgruende = _ReduService.HoleAlleFuerFilter(serverParameter,
                _ErstelleFilterFuerReduzierungsgrund(reduzierungsGrund));
            if (reduzierungsgruende.HatElemente())
            {
                return string.Format("{0} {1}", reduzierungsgruende[0].redu_redgru, reduzierungsgruende[0].redu_bez);
            }

            return string.Empty;
        }

        private IList<Filterkriterium> _ErstelleFilterFuerReduzierungsgrund(string reduRedgru)
        {
            var filterkriterien = new List<Filterkriterium>
                                      {
                                          new Filterkriterium
                                              {
                                                  Filtertyp = Filtertyp.EntitySql,
                                                  Tabellenfeld = "redu_redgru",
                                                  Operator = Operator.Gleich,
                                                  Wert = reduRedgru
                                              }
                                      };
            return filterkriterien;
        }

        /// <summary>
        /// A missing option 351 gives EinsNachKommaStelle; a non-numeric value makes
        /// Convert.ToInt16 throw FormatException, which HoleKonditionen catches.
        /// </summary>
        private Rundungsart _HoleRundungsart(IEnumerable<Opti> optiList)
        {
            var rundungsart = optiList.FirstOrDefault(x => x.opti_option == 351);
            if (rundungsart != null)
            {
                return (Rundungsart) Convert.ToInt16(rundungsart.opti_wert);
            }
            return Rundungsart.EinsNachKommaStelle;
        }

        /// <summary>
        /// A missing option 350 gives Cent, and so does a stored number that is not a defined
        /// Kleinstemuenzeinheit member.
        /// </summary>
        private Kleinstemuenzeinheit _HoleKleinsteMuenzeinheit(IEnumerable<Opti> optiList)
        {
            var kleinsteEinheit = optiList.FirstOrDefault(x => x.opti_option == 350);
            if (kleinsteEinheit == null)
            {
                return Kleinstemuenzeinheit.Cent;
            }

            var intWert = Convert.ToInt32(kleinsteEinheit.opti_wert);
            var wert = (Kleinstemuenzeinheit) intWert;
            if (!Enum.IsDefined(typeof (Kleinstemuenzeinheit), intWert))
            {
                wert = Kleinstemuenzeinheit.Cent;
            }
            return wert;
        }

        #endregion
    }
}
