/*
 * Fills the derived key figures of an Auswertungsdaten object: markup and margin, reduction value
 * and percentage, gross yield, average sale prices and gross profit. It also computes the
 * deviations between two datasets and rounds a dataset in place. For each figure it chooses
 * between the net and gross purchase (EK) and sale (VK) amounts. That choice comes from the
 * calculation mode, which the options service resolves against the server parameters. The actual
 * formulas are delegated to the Kalkulationsberechner and the Kennzahlenberechner. The steps in
 * _SetzeBerechneteWerteIn must run in their given order, because later steps read fields written
 * by earlier ones.
 */
using System;
using GlobaleDefinitionen;
using Math = System.Math;

namespace Implementationen
{
    public class AuswertungsdatenBerechner : IAuswertungsdatenBerechner
    {
        readonly ServerParameter _ServerParameter;
        /// <summary>
        /// The second constructor hands this same calculator instance to the Kennzahlenberechner,
        /// so both use one calculation mode.
        /// </summary>
        readonly IKalkulationsBerechner _Kalkulationsberechner;
        readonly IKennzahlenBerechnerMitKalkulation _KennzahlenberechnerMitKalkulation;
        readonly IAuswertungsOptionenService _AuswertungsOptionenService;

        /// <summary>
        /// Konstruktor mit Zugriff auf alle verfügbaren Factories und Services
        /// </summary>
        /// <param name="kalkulationsberechner"></param>
        /// <param name="kennzahlenberechnerMitKalkulation"></param>
        /// <param name="auswertungsOptionenService"></param>
        /// <param name="parameter"></param>
        public AuswertungsdatenBerechner(IKalkulationsBerechner kalkulationsberechner,
            IKennzahlenBerechnerMitKalkulation kennzahlenberechnerMitKalkulation,
            IAuswertungsOptionenService auswertungsOptionenService,
            ServerParameter parameter)
        {
            _Kalkulationsberechner = kalkulationsberechner;
            _KennzahlenberechnerMitKalkulation = kennzahlenberechnerMitKalkulation;
            _AuswertungsOptionenService = auswertungsOptionenService;
            _ServerParameter = parameter;
        }

        /// <summary>
        /// Konstruktor mit optionaler Auswertungsoptions-Angabe
        /// </summary>
        /// <param name="parameter">Server-Paramater</param>
        /// <param name="auswertungsOptionen">Auswertungsoptionen (optional)</param>
        public AuswertungsdatenBerechner(ServerParameter parameter, IAuswertungsOptionen auswertungsOptionen = null)
        {
            _ServerParameter = parameter;

            // Passed to the factory in both branches below.
            var optiservice = new OptiImplementation();

            // When options are given, the factory receives their KalkulationsBerechnungsArt;
            // otherwise the factory's own default applies.
            var kalkulationsberechnerfabrik = auswertungsOptionen == null
                                                  ? new KalkulationsBerechnerFabrik(_ServerParameter, optiservice)
                                                  : new KalkulationsBerechnerFabrik(
                                                      _ServerParameter, optiservice,
                                                      auswertungsOptionen.KalkulationsBerechnungsArt);
            _Kalkulationsberechner = kalkulationsberechnerfabrik.ErzeugeKalkulationsBerechner();
            // Wraps the calculator created just above, so the gross yield uses the same
            // calculation mode as Kalkulation and Spanne.
            _KennzahlenberechnerMitKalkulation = new KennzahlenBerechnerMitKalkulation(_Kalkulationsberechner);
            _AuswertungsOptionenService = new AuswertungsOptionenService();
        }

        /// <summary>
        /// The int is not used directly: LeseBerechnungsArtDerKennzahlenAus resolves it together
        /// with the server parameters into the mode that is actually applied.
        /// </summary>
        public void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen = 0)
        {
            _SetzeBerechneteWerteIn(auswertungsdaten, vorgang, berechnungsArtDerKennzahlen);
        }

        public void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, IAuswertungsOptionen auswertungsOptionen)
        {
            // auswertungsOptionen must not be null, because it is dereferenced before anything is
            // written.
            _SetzeBerechneteWerteIn(auswertungsdaten, vorgang, auswertungsOptionen.BerechnungsArtDerKennzahlen);
        }

        void _SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen)
        {
            // The resolved mode yields two independent switches, one for net versus gross VK and
            // one for net versus gross EK.
            berechnungsArtDerKennzahlen = _AuswertungsOptionenService.LeseBerechnungsArtDerKennzahlenAus(_ServerParameter, berechnungsArtDerKennzahlen);
            bool wirdDerNettoVkBenutzt = _AuswertungsOptionenService.WirdDerNettoVkBenutzt(berechnungsArtDerKennzahlen);
            bool wirdDerNettoEkBenutzt = _AuswertungsOptionenService.WirdDerNettoEkBenutzt(berechnungsArtDerKennzahlen);

            // The EK is chosen once and shared by the markup and gross-yield steps, so both rest
            // on the same purchase value.
            var ekWert = _ErmittleEkWert(auswertungsdaten, wirdDerNettoEkBenutzt);

            _SetzeAufschlaege(auswertungsdaten, ekWert, wirdDerNettoVkBenutzt, vorgang);
            _SetzeReduzierungen(auswertungsdaten, wirdDerNettoVkBenutzt);
            // This step must come before _BerechneRohgewinn, which multiplies by the
            // RohertragProzent written here.
            _SetzeRohertrag(auswertungsdaten, ekWert, wirdDerNettoVkBenutzt);

            // Any vorgang not listed in _ErmittleVkWert throws ArgumentOutOfRangeException in
            // these last two steps. By then Kalkulation, Spanne, the reduction fields and the
            // gross yield have already been written.
            _BerechneAvgVerkauf(auswertungsdaten, vorgang);
            _BerechneRohgewinn(auswertungsdaten, vorgang, wirdDerNettoVkBenutzt);
        }

        void _BerechneRohgewinn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, bool wirdDerNettoVkBenutzt)
        {
            var vkWert = _ErmittleVkWert(auswertungsdaten, vorgang, wirdDerNettoVkBenutzt);
            // This reads the RohertragProzent set earlier in the sequence. Example: a VK of 200
            // with RohertragProzent 40 gives a Rohgewinn of 200 * 40 / 100 = 80.
            auswertungsdaten.Rohgewinn = vkWert * auswertungsdaten.RohertragProzent / 100;
        }

        void _SetzeReduzierungen(Auswertungsdaten auswertungsdaten, bool wirdDerNettoVkBenutzt)
        {
            // When this server setting is on, the Kalkverlust is added to the reduction value and
            // the percentage is based on the VkSollCharge instead of the VkAkt.
            var reduzierungenVomVkSollBerechnen = _AuswertungsOptionenService.WerdenReduzierungenVomVkSollBerechnet(_ServerParameter);

            _SetzeReduWert(auswertungsdaten, wirdDerNettoVkBenutzt, reduzierungenVomVkSollBerechnen);

            var vkWert = _ErmittleVkWertFuerReduzierungen(auswertungsdaten, wirdDerNettoVkBenutzt, reduzierungenVomVkSollBerechnen);
            // With a base of 0, ReduWertProzent is left at whatever value it already had, which
            // avoids dividing by zero. Example: a ReduWert of 30 against a VK of 150 gives 20.
            if (vkWert != 0)
            {
                auswertungsdaten.ReduWertProzent = auswertungsdaten.ReduWert / vkWert * 100;
            }
        }

        /// <summary>
        /// This overwrites ReduWert rather than adding to it, so calling it twice gives the same
        /// result. Example: net mode with ReduWertNetto 20 and KalkverlustNetto 5 gives a ReduWert
        /// of 25.
        /// </summary>
        static void _SetzeReduWert(Auswertungsdaten auswertungsdaten, bool wirdDerNettoVkBenutzt, bool reduzierungenVomVkSollBerechnen)
        {
            if (wirdDerNettoVkBenutzt)
            {
                auswertungsdaten.ReduWert = auswertungsdaten.ReduWertNetto;
                if (reduzierungenVomVkSollBerechnen)
                {
                    auswertungsdaten.ReduWert += auswertungsdaten.KalkverlustNetto;
                }
            }
            else
            {
                auswertungsdaten.ReduWert = auswertungsdaten.ReduWertBrutto;
                if (reduzierungenVomVkSollBerechnen)
                {
                    auswertungsdaten.ReduWert += auswertungsdaten.KalkverlustBrutto;
                }
            }
        }

        /// <summary>
        /// The net flag picks the Netto or Brutto field, and the Kalkverlust setting picks between
        /// the VkSollCharge and VkAkt bases. This keeps the percentage base consistent with how
        /// _SetzeReduWert built ReduWert.
        /// </summary>
        decimal _ErmittleVkWertFuerReduzierungen(Auswertungsdaten auswertungsdaten, bool wirdDerNettoVkBenutzt, bool reduzierungenVomVkSollBerechnen)
        {
            if (wirdDerNettoVkBenutzt)
            {
                return reduzierungenVomVkSollBerechnen ? auswertungsdaten.VkSollChargeNetto : auswertungsdaten.VkAktNetto;
            }
            return reduzierungenVomVkSollBerechnen ? auswertungsdaten.VkSollChargeBrutto : auswertungsdaten.VkAktBrutto;
        }

        public decimal BerechneSollKalkulationAnhandMwst(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal mwst, IAuswertungsOptionen auswertungsOptionen)
        {
            var ekWert = auswertungsOptionen.WirdDerEkNettoBenutzt ? ekNetto : ekBrutto;
            // Only a gross VK is supplied here, so a net VK is derived from it through the VAT
            // rate when the options ask for net values.
            var vkWert = auswertungsOptionen.WirdDerVkNettoBenutzt ? _ErmittleVkSollNettoAus(vkBrutto, mwst) : vkBrutto;

            return _Kalkulationsberechner.BerechneKalkulation(ekWert, vkWert);
        }

        /// <summary>
        /// Same as the Mwst variant, except that the caller supplies the net VK directly.
        /// </summary>
        public decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal vkNetto, IAuswertungsOptionen auswertungsOptionen)
        {
            var ekWert = auswertungsOptionen.WirdDerEkNettoBenutzt ? ekNetto : ekBrutto;
            var vkWert = auswertungsOptionen.WirdDerVkNettoBenutzt ? vkNetto : vkBrutto;

            return _Kalkulationsberechner.BerechneKalkulation(ekWert, vkWert);
        }

        /// <summary>
        /// Same selection as the other overloads, with the flags passed in directly instead of read
        /// from an options object.
        /// </summary>
        public decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal vkNetto, bool nettoVkNutzen, bool nettoEkNutzen)
        {
            decimal ekWert = nettoEkNutzen ? ekNetto : ekBrutto;
            decimal vkWert = nettoVkNutzen ? vkNetto : vkBrutto;

            return _Kalkulationsberechner.BerechneKalkulation(ekWert, vkWert);
        }

        public Auswertungsdaten BerechneDifferenzen(Auswertungsdaten daten, Auswertungsdaten vergleichsDaten)
        {
            // A null on either side returns an empty, default-valued object rather than null.
            if (daten == null || vergleichsDaten == null)
            {
                return new Auswertungsdaten();
            }

            // Counts and amounts go through ErmittleAbweichung as a relative percentage change.
            // Averages, percentages, Kalkulation, Spanne, Rohertrag and the online figures are
            // plain differences. Fields not listed keep their defaults.
            var differenzDaten = new Auswertungsdaten
            {
                AnzahlArtikel = ErmittleAbweichung(daten.AnzahlArtikel, vergleichsDaten.AnzahlArtikel),
                AvgVkBrutto = daten.AvgVkBrutto - vergleichsDaten.AvgVkBrutto,
                AvgVkNetto = daten.AvgVkNetto - vergleichsDaten.AvgVkNetto,
                BtEk = ErmittleAbweichung(daten.BtEk, vergleichsDaten.BtEk),
                EkBrutto = ErmittleAbweichung(daten.EkBrutto, vergleichsDaten.EkBrutto),
                EkNetto = ErmittleAbweichung(daten.EkNetto, vergleichsDaten.EkNetto),
                EkKosten = ErmittleAbweichung(daten.EkKosten, vergleichsDaten.EkKosten),
                Kalkulation = daten.Kalkulation - vergleichsDaten.Kalkulation,
                Menge = ErmittleAbweichung(daten.Menge, vergleichsDaten.Menge),
                OnlineRetoure = daten.OnlineRetoure - vergleichsDaten.OnlineRetoure,
                OnlineVerkauf = daten.OnlineVerkauf - vergleichsDaten.OnlineVerkauf,
                ReduMenge = ErmittleAbweichung(daten.ReduMenge, vergleichsDaten.ReduMenge),
                ReduWert = ErmittleAbweichung(daten.ReduWert, vergleichsDaten.ReduWert),
                ReduWertProzent = daten.ReduWertProzent - vergleichsDaten.ReduWertProzent,
                Rohertrag = daten.Rohertrag - vergleichsDaten.Rohertrag,
                RohertragProzent = daten.RohertragProzent - vergleichsDaten.RohertragProzent,
                Spanne = daten.Spanne - vergleichsDaten.Spanne,
                VkAktBrutto = ErmittleAbweichung(daten.VkAktBrutto, vergleichsDaten.VkAktBrutto),
                VkAktNetto = ErmittleAbweichung(daten.VkAktNetto, vergleichsDaten.VkAktNetto),
                VkAuswertBrutto = ErmittleAbweichung(daten.VkAuswertBrutto, vergleichsDaten.VkAuswertBrutto),
                VkAuswertNetto = ErmittleAbweichung(daten.VkAuswertNetto, vergleichsDaten.VkAuswertNetto),
                VkIstBrutto = ErmittleAbweichung(daten.VkIstBrutto, vergleichsDaten.VkIstBrutto),
                VkIstNetto = ErmittleAbweichung(daten.VkIstNetto, vergleichsDaten.VkIstNetto),
                VkSollChargeBrutto = ErmittleAbweichung(daten.VkSollChargeBrutto, vergleichsDaten.VkSollChargeBrutto),
                VkSollChargeNetto = ErmittleAbweichung(daten.VkSollChargeNetto, vergleichsDaten.VkSollChargeNetto),
                ProzentVGesVkSummeVk = daten.ProzentVGesVkSummeVk - vergleichsDaten.ProzentVGesVkSummeVk,
                ProzentAnteilMenge = daten.ProzentAnteilMenge - vergleichsDaten.ProzentAnteilMenge,
                Rohgewinn = ErmittleAbweichung(daten.Rohgewinn, vergleichsDaten.Rohgewinn)
            };
            return differenzDaten;
        }

        /// <summary>
        /// When both values are 0 the result is 0. When only the reference is 0 the result is daten
        /// * 100, so 5 against 0 gives 500. Otherwise the result is the percentage change.
        /// </summary>
        public int ErmittleAbweichung(int daten, int vergleichsDaten)
        {
            if (vergleichsDaten != 0 || daten != 0)
            {
                if (vergleichsDaten == 0)
                {
                    return daten * 100;
                }
                // Decimal arithmetic avoids integer division, and the cast truncates toward zero.
                // Example: 150 against 120 gives 25, while 119 against 120 gives -0.83, which
                // becomes 0.
                return (int)(((daten * 1.0m) / (vergleichsDaten * 1.0m) - 1) * 100);
            }
            return 0;
        }

        /// <summary>
        /// Same rules as the int overload, but the fraction is kept. Example: 100 against 300 gives
        /// -66.66…, and 7 against 0 gives 700.
        /// </summary>
        public decimal ErmittleAbweichung(decimal daten, decimal vergleichsDaten)
        {
            if (vergleichsDaten != 0 || daten != 0)
            {
                if (vergleichsDaten == 0)
                {
                    return daten * 100;
                }
                return (daten / (vergleichsDaten) - 1) * 100;
            }
            return 0;
        }

        /// <summary>
        /// Modifies the object in place. Money amounts are rounded to whole units, while averages,
        /// percentages, Kalkulation and Spanne keep one decimal. Math.Round on decimal defaults to
        /// banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public void RundeAuswertungsdaten(Auswertungsdaten auswertungsdaten)
        {
            auswertungsdaten.EkBrutto = Math.Round(auswertungsdaten.EkBrutto, 0);
            auswertungsdaten.EkNetto = Math.Round(auswertungsdaten.EkNetto, 0);
            auswertungsdaten.EkKosten = Math.Round(auswertungsdaten.EkKosten, 0);
            auswertungsdaten.VkAktBrutto = Math.Round(auswertungsdaten.VkAktBrutto, 0);
            auswertungsdaten.VkAktNetto = Math.Round(auswertungsdaten.VkAktNetto, 0);
            auswertungsdaten.VkAuswertBrutto = Math.Round(auswertungsdaten.VkAuswertBrutto, 0);
            auswertungsdaten.VkAuswertNetto = Math.Round(auswertungsdaten.VkAuswertNetto, 0);
            auswertungsdaten.VkIstBrutto = Math.Round(auswertungsdaten.VkIstBrutto, 0);
            auswertungsdaten.VkIstNetto = Math.Round(auswertungsdaten.VkIstNetto, 0);
            auswertungsdaten.VkSollChargeBrutto = Math.Round(auswertungsdaten.VkSollChargeBrutto, 0);
            auswertungsdaten.VkSollChargeNetto = Math.Round(auswertungsdaten.VkSollChargeNetto, 0);
            auswertungsdaten.AvgVkBrutto = Math.Round(auswertungsdaten.AvgVkBrutto, 1);
            auswertungsdaten.AvgVkNetto = Math.Round(auswertungsdaten.AvgVkNetto, 1);
            auswertungsdaten.ProzentVGesVkSummeVk = Math.Round(auswertungsdaten.ProzentVGesVkSummeVk, 1);
            auswertungsdaten.BtEk = Math.Round(auswertungsdaten.BtEk, 0);
            auswertungsdaten.Kalkulation = Math.Round(auswertungsdaten.Kalkulation, 1);
            auswertungsdaten.ReduWert = Math.Round(auswertungsdaten.ReduWert, 0);
            auswertungsdaten.ReduWertProzent = Math.Round(auswertungsdaten.ReduWertProzent, 1);
            auswertungsdaten.Rohertrag = Math.Round(auswertungsdaten.Rohertrag, 0);
            auswertungsdaten.RohertragProzent = Math.Round(auswertungsdaten.RohertragProzent, 1);
            auswertungsdaten.Spanne = Math.Round(auswertungsdaten.Spanne, 1);
            auswertungsdaten.ProzentAnteilMenge = Math.Round(auswertungsdaten.ProzentAnteilMenge, 1);
            auswertungsdaten.Rohgewinn = Math.Round(auswertungsdaten.Rohgewinn, 0);
        }

        /// <summary>
        /// Spanne is derived from the Kalkulation just written, so the two lines must stay in this
        /// order.
        /// </summary>
        void _SetzeAufschlaege(Auswertungsdaten auswertungsdaten, decimal ekWert, bool wirdDerNettoVkBenutzt, AuswertungsvorgangTyp vorgang)
        {
            var vkWert = _ErmittleVkFuerSollkalkulation(auswertungsdaten, wirdDerNettoVkBenutzt, vorgang);
            auswertungsdaten.Kalkulation = _Kalkulationsberechner.BerechneKalkulation(ekWert, vkWert);
            auswertungsdaten.Spanne = _Kalkulationsberechner.BerechneAbschlagInProzentAusKalkulation(auswertungsdaten.Kalkulation);
        }

        void _SetzeRohertrag(Auswertungsdaten auswertungsdaten, decimal ekWert, bool wirdDerNettoVkBenutzt)
        {
            // The gross yield amount always uses VkIstNetto, whatever the net flag says. Only the
            // basis for the percentage below follows the flag and the server setting.
            auswertungsdaten.Rohertrag = _KennzahlenberechnerMitKalkulation.BerechneRohertrag(ekWert, auswertungsdaten.VkIstNetto);

            var vkWert = _ErmittleVkIstFuerRohertragProzent(auswertungsdaten, wirdDerNettoVkBenutzt);
            auswertungsdaten.RohertragProzent = _Kalkulationsberechner.BerechneRohertragInProzent(auswertungsdaten.Rohertrag, vkWert);
        }

        decimal _ErmittleVkIstFuerRohertragProzent(Auswertungsdaten auswertungsdaten, bool wirdDerNettoVkBenutzt)
        {
            // This server setting forces the net Ist-VK as the percentage basis even when gross
            // values are otherwise in use.
            if (_AuswertungsOptionenService.WirdRohertragProzentVonVkNettoBerechnet(_ServerParameter))
            {
                return auswertungsdaten.VkIstNetto;
            }
            return wirdDerNettoVkBenutzt ? auswertungsdaten.VkIstNetto : auswertungsdaten.VkIstBrutto;
        }

        decimal _ErmittleEkWert(Auswertungsdaten auswertungsdaten, bool wirdDerNettoEkBenutzt)
        {
            return wirdDerNettoEkBenutzt ? auswertungsdaten.EkNetto : auswertungsdaten.EkBrutto;
        }

        /// <summary>
        /// Only IstAneinanderreihung and AuswertungsParameter select the Ist and Auswert amounts.
        /// Every other vorgang, including Wareneingang, falls to VkSollCharge. This differs from
        /// the mapping in _ErmittleVkWert.
        /// </summary>
        decimal _ErmittleVkFuerSollkalkulation(Auswertungsdaten auswertungsdaten, bool wirdDerNettoVkBenutzt, AuswertungsvorgangTyp vorgang)
        {
            if (wirdDerNettoVkBenutzt)
            {
                switch (vorgang)
                {
                    case AuswertungsvorgangTyp.IstAneinanderreihung: return auswertungsdaten.VkIstNetto;
                    case AuswertungsvorgangTyp.AuswertungsParameter: return auswertungsdaten.VkAuswertNetto;
                    default: return auswertungsdaten.VkSollChargeNetto;
                }
            }
            switch (vorgang)
            {
                case AuswertungsvorgangTyp.IstAneinanderreihung: return auswertungsdaten.VkIstBrutto;
                case AuswertungsvorgangTyp.AuswertungsParameter: return auswertungsdaten.VkAuswertBrutto;
                default: return auswertungsdaten.VkSollChargeBrutto;
            }
        }

        /// <summary>
        /// Maps each known vorgang to one of three VK families, or to 0 for the two listed cases.
        /// Any other value throws, so a new enum member has to be added here.
        /// </summary>
        decimal _ErmittleVkWert(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, bool nettoWert)
        {
            switch (vorgang)
            {
                case AuswertungsvorgangTyp.Artikelkarte:
                case AuswertungsvorgangTyp.Chargenneuaufteilung:
                case AuswertungsvorgangTyp.ArtkkMutNetto:
                case AuswertungsvorgangTyp.ArtkkMutBrutto:
                    return nettoWert ? auswertungsdaten.VkSollChargeNetto : auswertungsdaten.VkSollChargeBrutto;
                case AuswertungsvorgangTyp.ChargenneuaufteilungOhneDatenübernahme:
                case AuswertungsvorgangTyp.BarcodeGenerieren:
                    // A VK of 0 makes both Rohgewinn and the averages 0 for these vorgang values.
                    return 0;
                case AuswertungsvorgangTyp.IstAneinanderreihung:
                case AuswertungsvorgangTyp.Barcodeneubau:
                    return nettoWert ? auswertungsdaten.VkIstNetto : auswertungsdaten.VkIstBrutto;
                case AuswertungsvorgangTyp.AuswertungsParameter:
                case AuswertungsvorgangTyp.DurchschnittlicheEk:
                case AuswertungsvorgangTyp.Durchschnittspreisrechnung:
                case AuswertungsvorgangTyp.Reduzieren:
                case AuswertungsvorgangTyp.VkDatenblatt:
                case AuswertungsvorgangTyp.Wareneingang:
                case AuswertungsvorgangTyp.WareneingangStorno:
                    return nettoWert ? auswertungsdaten.VkAuswertNetto : auswertungsdaten.VkAuswertBrutto;
                default: throw new ArgumentOutOfRangeException("vorgang");
            }
        }

        /// <summary>
        /// Both the gross and the net average are always filled, independent of the net flag.
        /// </summary>
        void _BerechneAvgVerkauf(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang)
        {
            // With a Menge of 0 the existing averages are kept, and no division happens. Example:
            // a VkIstBrutto of 238 with a Menge of 2 gives an AvgVkBrutto of 119.
            if (auswertungsdaten.Menge == 0)
            {
                return;
            }

            var vkWertBrutto = _ErmittleVkWert(auswertungsdaten, vorgang, false);
            var vkWertNetto = _ErmittleVkWert(auswertungsdaten, vorgang, true);
            auswertungsdaten.AvgVkBrutto = vkWertBrutto / auswertungsdaten.Menge;
            auswertungsdaten.AvgVkNetto = vkWertNetto / auswertungsdaten.Menge;
        }

        decimal _ErmittleVkSollNettoAus(decimal vkBrutto, decimal mwst)
        {
            // mwst is a percentage. Example: a vkBrutto of 119 at 19 gives 119 / 1.19 = 100. A
            // rate of 0 returns the gross value unchanged.
            return mwst == 0 ? vkBrutto : vkBrutto / (1 + mwst / 100);
        }
    }
}
