/*
 * Reads the evaluation options for key figures from stored option records and turns them into an
 * IAuswertungsOptionen. These cover whether EK and VK are taken net or gross, the mode code 1 to
 * 4, reduction and gross-profit flags, article format and calculation method. The
 * ErmittleAuswertungsOptionen overloads load the seven relevant options into _Optionen on each
 * call, rebuild _AuswertungsOptionen and return that same instance. The standalone Lese, Wird and
 * Werden methods instead query IOptiService for one option each and cache the answer in flag
 * fields for the lifetime of the instance. BerechneEkUndVkNeu reuses whatever _Optionen an earlier
 * call loaded.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AuswertungsOptionenService : IAuswertungsOptionenService
    {
        /// <summary>
        /// Codes for BerechnungsArtDerKennzahlen: the first word names the EK basis and the second
        /// the VK basis. Code 2 (EK net, VK gross) is the fallback whenever the option is missing.
        /// </summary>
        private const int _BerechnungsartEkNettoUndVkNetto = 1;
        private const int _BerechnungsartEkNettoUndVkBrutto = 2;
        private const int _BerechnungsartEkBruttoUndVkNetto = 3;
        private const int _BerechnungsartEkBruttoUndVkBrutto = 4;

        private readonly IOptiService _OptiService;
        /// <summary>
        /// Caches for the single-option lookups below. Each Ermittelt flag turns true after the
        /// first query, so later calls return the cached value whatever ServerParameter they pass.
        /// </summary>
        private int _BerechnungsArtDerKennzahlen;
        private bool _BerechnungsArtDerKennzahlenErmittelt;
        private bool _BerechneRohertragProzentVonVkNetto;
        private bool _RohertragProzentErmittelt;
        private bool _ReduzierungenVomVkSollBerechnen;
        private bool _BerechnungVonReduzierungenErmittelt;
        
         /// <summary>
         /// Filled by _LadeOptionen and null before the first load. The readers treat null or empty
         /// as no options and fall back to defaults.
         /// </summary>
         private ObservableCollection<Opti> _Optionen;
        /// <summary>
        /// Replaced by a new instance on each load. BerechneEkUndVkNeu may also write the stored
        /// mode into the most recent instance.
        /// </summary>
        private AuswertungsOptionen _AuswertungsOptionen;

        /// <summary>
        /// Defaults from the EkIstNetto and VkIstNetto options, used in place of Unbekannt. They
        /// hold Netto or Brutto once _LeseStandardwerteFuerEkUndVk has run.
        /// </summary>
        private BruttoNettoEnum _StandardeinstellungFuerEk { get; set; }
        private BruttoNettoEnum _StandardeinstellungFuerVk { get; set; }

        public AuswertungsOptionenService()
            : this(new OptiImplementation())
        {
        }

        public AuswertungsOptionenService(IOptiService optiService)
        {
            _OptiService = optiService;
        }

        public IAuswertungsOptionen ErmittleAuswertungsOptionen(ServerParameter serverParameter)
        {
            _ErmittleDieOptionenFuerDieAuswertung(serverParameter);

            return _AuswertungsOptionen;
        }

        private void _LadeOptionen(ServerParameter serverParameter)
        {
            // Created before the query so every reader has a target even when no options come
            // back.
            _AuswertungsOptionen = new AuswertungsOptionen();
            
            _Optionen = _OptiService.HoleOptionenMitKeyListeFuer(serverParameter,
                 _ErstelleFilterFuerOptionen());
        }

        /// <summary>
        /// Lets the caller override the stored net/gross choice. Unbekannt on either side falls
        /// back to that side's stored default.
        /// </summary>
        public IAuswertungsOptionen ErmittleAuswertungsOptionen(ServerParameter serverParameter, BruttoNettoEnum ekWert, BruttoNettoEnum vkWert)
        {
            _ErmittleDieOptionenFuerDieAuswertung(serverParameter);

            // Must follow the load, which sets the defaults and creates the result object this
            // step writes into.
            _ErmittleBerechnungsArtDerKennzahlenAus(ekWert, vkWert);

            // Evaluated again because the load derived the net flags from the stored mode, which
            // the previous step has just replaced.
            _WerteOptionBerechnungsArtDerKennzahlenAus();
        
            return _AuswertungsOptionen;
        }

        /// <summary>
        /// Sets the mode on the given options object, which must not be null, and recomputes its
        /// two net flags. A mode of 0 means the stored option is used instead.
        /// </summary>
        public void BerechneEkUndVkNeu(IAuswertungsOptionen auswertungsOptionen, int berechnungsArtDerKennzahlen)
        {
            if (berechnungsArtDerKennzahlen == 0)
            {
                // _Optionen comes from the last ErmittleAuswertungsOptionen call. Without such a
                // call it is null and the mode falls back to 2.
                _AuswertungsOptionen = _AuswertungsOptionen ?? new AuswertungsOptionen();
                _LeseOptionBerechnungsArtDerKennzahlen();
                berechnungsArtDerKennzahlen = _AuswertungsOptionen.BerechnungsArtDerKennzahlen;
            }

            auswertungsOptionen.BerechnungsArtDerKennzahlen = berechnungsArtDerKennzahlen;

            _WerteOptionBerechnungsArtDerKennzahlenAus(auswertungsOptionen);
        }


        private string _ErstelleFilterFuerOptionen()
        {
            // The seven OptionenService values are cast to int and joined with commas only, with
            // no spaces.
            var optionsNamen = new[]
            {
                (int)OptionenService.EkIstNetto,
                (int)OptionenService.VkIstNetto,
                (int)OptionenService.BerechnungsArtDerProzentBeiKennzahlen,
                (int)OptionenService.ProzentIncMwStIst,
                (int)OptionenService.BerechnungVonReduzierungenImIstVerkauf,
                (int)OptionenService.Artikelformat,
                (int)OptionenService.KalkulationsBerechnungsart
            };

            return string.Join(",", optionsNamen);
        }

        private void _ErmittleDieOptionenFuerDieAuswertung(ServerParameter serverParameter)
        {
            // Order matters: loading creates _AuswertungsOptionen and _Optionen, which every later
            // step reads. The final flag evaluation needs the mode set by the first reader.
            _LadeOptionen(serverParameter);

            _LeseOptionBerechnungsArtDerKennzahlen();
            
            _LeseStandardwerteFuerEkUndVk();

            _LeseOptionReduzierungenVomVkSollAus();

            _LeseOptionRohertragProzentVonVkNettoAus();

            _LeseOptionFuerArtikelformatAus();

            _LeseOptionFuerKalkulationsBerechnungsartAus();

            _WerteOptionBerechnungsArtDerKennzahlenAus();
        }

        private void _LeseOptionFuerKalkulationsBerechnungsartAus()
        {
            if (!_SindOptionenGueltig())
            {
                _AuswertungsOptionen.KalkulationsBerechnungsArt = null;
                return;
            }

            var opti = _Optionen
                .FirstOrDefault(o => o.opti_option == (int)OptionenService.KalkulationsBerechnungsart);

            // A present option must hold an integer string, since int.Parse throws FormatException
            // otherwise. A missing option gives null.
            _AuswertungsOptionen.KalkulationsBerechnungsArt = opti != null
                ? (KalkulationsBerechnungsart?)int.Parse(opti.opti_wert)
                : null;
        }

        private void _LeseOptionFuerArtikelformatAus()
        {
            if (!_SindOptionenGueltig())
            {
                _AuswertungsOptionen.Artikelformat = string.Empty;
                return;
            }
            
            var opti = _Optionen
                .FirstOrDefault(o => o.opti_option == (int) OptionenService.Artikelformat);

            // A missing option gives an empty string rather than null.
            _AuswertungsOptionen.Artikelformat = opti != null ? opti.opti_wert : string.Empty;
        }

        private void _LeseOptionReduzierungenVomVkSollAus()
        {
            if (!_SindOptionenGueltig())
            {
                _AuswertungsOptionen.WirdReduzierungenVomVkSollBerechnet = false;
                return;
            }

            var opti = _Optionen
                .FirstOrDefault(o => o.opti_option == (int) OptionenService.BerechnungVonReduzierungenImIstVerkauf);

            // Only the exact value "1" turns the flag on; "0", "true" or a missing option all give
            // false.
            _AuswertungsOptionen.WirdReduzierungenVomVkSollBerechnet = (opti != null && opti.opti_wert == "1");
        }

        private void _LeseOptionRohertragProzentVonVkNettoAus()
        {
            if (!_SindOptionenGueltig())
            {
                _AuswertungsOptionen.WirdRohertragProzentVonVkNettoBerechnet = false;
                return;
            }

            var opti = _Optionen
                .FirstOrDefault(o => o.opti_option == (int) OptionenService.ProzentIncMwStIst);

            // Read from ProzentIncMwStIst with the same rule: only "1" counts as true.
            _AuswertungsOptionen.WirdRohertragProzentVonVkNettoBerechnet = (opti != null && opti.opti_wert == "1");
        }

        private void _LeseOptionBerechnungsArtDerKennzahlen()
        {
            if (!_SindOptionenGueltig())
            {
                _AuswertungsOptionen.BerechnungsArtDerKennzahlen = _BerechnungsartEkNettoUndVkBrutto;
                return;
            }

            var optionProzentBeiIst = _Optionen.FirstOrDefault(o => o.opti_option == (int) OptionenService.BerechnungsArtDerProzentBeiKennzahlen);

            // A present value is converted to int as stored and is not checked against the range 1
            // to 4.
            _AuswertungsOptionen.BerechnungsArtDerKennzahlen = optionProzentBeiIst == null
                ? _BerechnungsartEkNettoUndVkBrutto
                : optionProzentBeiIst.opti_wert.CastStringTo<int>();
        }

        private void _WerteOptionBerechnungsArtDerKennzahlenAus()
        {
           _WerteOptionBerechnungsArtDerKennzahlenAus(_AuswertungsOptionen);
        }

        /// <summary>
        /// Mode 1 sets both flags true, 2 only EK net, 3 only VK net and 4 neither. Any other
        /// number, such as 0, also leaves both false.
        /// </summary>
        private void _WerteOptionBerechnungsArtDerKennzahlenAus(IAuswertungsOptionen auswertungsOptionen)
        {
            auswertungsOptionen.WirdDerEkNettoBenutzt = WirdDerNettoEkBenutzt(auswertungsOptionen.BerechnungsArtDerKennzahlen);
            
            auswertungsOptionen.WirdDerVkNettoBenutzt = WirdDerNettoVkBenutzt(auswertungsOptionen.BerechnungsArtDerKennzahlen);
        }

        private bool _SindOptionenGueltig()
        {
            // Null means nothing was loaded yet; empty means the query found none of the seven
            // options.
            return _Optionen != null && _Optionen.Any();
        }

        /// <summary>
        /// A nonzero argument is returned unchanged without a lookup. For 0, the option is fetched
        /// once with default 2 and cached, and later calls reuse it even for another
        /// ServerParameter.
        /// </summary>
        public int LeseBerechnungsArtDerKennzahlenAus(ServerParameter serverParameter, int berechnungsArtDerKennzahlen = 0)
        {
            if (berechnungsArtDerKennzahlen != 0)
            {
                return berechnungsArtDerKennzahlen;
            }

            if (!_BerechnungsArtDerKennzahlenErmittelt)
            {
                _BerechnungsArtDerKennzahlen = _OptiService.HoleIntWertMitDefault(serverParameter, (int)OptionenService.BerechnungsArtDerProzentBeiKennzahlen, _BerechnungsartEkNettoUndVkBrutto);
                _BerechnungsArtDerKennzahlenErmittelt = true;
            }

            return _BerechnungsArtDerKennzahlen;
        }

        /// <summary>
        /// Fetched once with default false, then cached for the lifetime of the instance.
        /// </summary>
        public bool WirdRohertragProzentVonVkNettoBerechnet(ServerParameter serverParameter)
        {
            if (!_RohertragProzentErmittelt)
            {
                _BerechneRohertragProzentVonVkNetto = _OptiService.HoleBoolWertMitDefault(serverParameter,
                    (int)OptionenService.ProzentIncMwStIst, false);
                _RohertragProzentErmittelt = true;
            }

            return _BerechneRohertragProzentVonVkNetto;
        }

        public bool WerdenReduzierungenVomVkSollBerechnet(ServerParameter serverParameter)
        {
            if (!_BerechnungVonReduzierungenErmittelt)
            {
                _ReduzierungenVomVkSollBerechnen = _OptiService.HoleBoolWertMitDefault(serverParameter,
                    (int)OptionenService.BerechnungVonReduzierungenImIstVerkauf, false);
                _BerechnungVonReduzierungenErmittelt = true;
            }

            return _ReduzierungenVomVkSollBerechnen;
        }

        /// <summary>
        /// True for mode 1 (both net) and mode 3 (EK gross, VK net).
        /// </summary>
        public bool WirdDerNettoVkBenutzt(int berechnungsArtDerKennzahlen)
        {
            return berechnungsArtDerKennzahlen == _BerechnungsartEkNettoUndVkNetto
                                       || berechnungsArtDerKennzahlen == _BerechnungsartEkBruttoUndVkNetto;
        }

        /// <summary>
        /// True for mode 1 (both net) and mode 2 (EK net, VK gross).
        /// </summary>
        public bool WirdDerNettoEkBenutzt(int berechnungsArtDerKennzahlen)
        {
            return berechnungsArtDerKennzahlen == _BerechnungsartEkNettoUndVkNetto 
                                       || berechnungsArtDerKennzahlen == _BerechnungsartEkNettoUndVkBrutto;
        }

        /// <summary>
        /// Each Unbekannt side is replaced by its stored default before mapping. Example: ekWert
        /// Unbekannt, vkWert Brutto and no EkIstNetto option, so EK becomes Netto and the mode
        /// becomes 2.
        /// </summary>
        private void _ErmittleBerechnungsArtDerKennzahlenAus(BruttoNettoEnum ekWert,
            BruttoNettoEnum vkWert)
        {
            if (ekWert == BruttoNettoEnum.Unbekannt && vkWert == BruttoNettoEnum.Unbekannt)
            {
                _AuswertungsOptionen.BerechnungsArtDerKennzahlen =
                    _ErmittleBerechnungsArtDerKennzahlen(_StandardeinstellungFuerEk, _StandardeinstellungFuerVk);
                return;
            }

            if (ekWert == BruttoNettoEnum.Unbekannt && vkWert != BruttoNettoEnum.Unbekannt)
            {
                _AuswertungsOptionen.BerechnungsArtDerKennzahlen =
                     _ErmittleBerechnungsArtDerKennzahlen(_StandardeinstellungFuerEk, vkWert);
                return;
            }

            if (ekWert != BruttoNettoEnum.Unbekannt && vkWert == BruttoNettoEnum.Unbekannt)
            {
                _AuswertungsOptionen.BerechnungsArtDerKennzahlen =
                        _ErmittleBerechnungsArtDerKennzahlen(ekWert, _StandardeinstellungFuerVk);
                return;
            }
                
           _AuswertungsOptionen.BerechnungsArtDerKennzahlen =
                _ErmittleBerechnungsArtDerKennzahlen(ekWert, vkWert);
        }

        /// <summary>
        /// A missing option or the value "1" means Netto, and anything else Brutto. With an empty
        /// option list, both sides are Netto.
        /// </summary>
        private void _LeseStandardwerteFuerEkUndVk()
        {
            var optionNettoEk = _Optionen
                .FirstOrDefault(o => o.opti_option == (int)OptionenService.EkIstNetto);

            _StandardeinstellungFuerEk = optionNettoEk == null || optionNettoEk.opti_wert == "1" ?
                BruttoNettoEnum.Netto : BruttoNettoEnum.Brutto;

            var optionNettoVk = _Optionen
                .FirstOrDefault(o => o.opti_option == (int)OptionenService.VkIstNetto);

            _StandardeinstellungFuerVk = optionNettoVk == null || optionNettoVk.opti_wert == "1" ?
                BruttoNettoEnum.Netto : BruttoNettoEnum.Brutto;
        }

        /// <summary>
        /// Any pair not matched below, Brutto/Brutto included, gives 4.
        /// </summary>
        private int _ErmittleBerechnungsArtDerKennzahlen(BruttoNettoEnum ekWerte,
            BruttoNettoEnum vkWerte)
        {
            if (ekWerte == BruttoNettoEnum.Netto && vkWerte == BruttoNettoEnum.Netto)
            {
                return _BerechnungsartEkNettoUndVkNetto;
            }

            if (ekWerte == BruttoNettoEnum.Netto && vkWerte == BruttoNettoEnum.Brutto)
            {
                return _BerechnungsartEkNettoUndVkBrutto;
            }

            if (ekWerte == BruttoNettoEnum.Brutto && vkWerte == BruttoNettoEnum.Netto)
            {
                return _BerechnungsartEkBruttoUndVkNetto;
            }

            return _BerechnungsartEkBruttoUndVkBrutto;
        }
    }
}
