/*
 * Serves Aean barcode records; most queries pass straight to the injected mapper, while two paths
 * add their own logic. HoleBarcodesInklGg merges the stored barcodes for an Agru/Aaus key with the
 * size rows (Grps) loaded for that Agru key, so each size position appears once, keyed by
 * aean_pos_ref. SpeichereListeInTransaktion rejects duplicate EANs and replaces auto-barcode
 * placeholders with generated numbers. It then runs one database transaction that removes EANs per
 * EntferneEanBeiGeloeschtenArtikeln, saves the list and updates the Agru edit date through the
 * Agru service. The fields are readonly, so the helpers pass all data through their parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Fabriken;

namespace Implementationen
{
    public class AeanImplementation : ImplementationenBasis<Aean, IAeanMapper>, IAeanService
    {
        /// <summary>
        /// Placeholder EAN that marks a barcode to be numbered on save. _ErsetzeBarcodeFuer keeps
        /// the five leading nines and replaces the eight x characters with a generated key, so key
        /// 42 gives "9999900000042".
        /// </summary>
        private const string _AutoBarcode = "99999xxxxxxxx";
        private readonly IGrpsService _GrpsService;
        private readonly IAeanAnzeigeMapper _AeanAnzeigeMapper;
        private readonly IAgruService _AgruService;
        private readonly ISchluesselGenerator _SchluesselGenerator;

        /// <summary>
        /// Default wiring: mappers come from DatenMapperFabrik, the Agru service from
        /// ArtikelverwaltungFabrik, and auto-barcode numbers from a key generator created with
        /// "barc".
        /// </summary>
        public AeanImplementation()
            : this(DatenMapperFabrik.Erzeuge<IAeanMapper>(), DatenMapperFabrik.Erzeuge<IAeanAnzeigeMapper>(), ArtikelverwaltungFabrik.Invoke().Erzeuge<IAgruService>(), new GrpsImplementation(), new SchluesselGenerator("barc") { })
        { }

        /// <summary>
        /// Lets callers supply every collaborator; the barcode mapper goes to the base class and is
        /// reached later as Mapper.
        /// </summary>
        public AeanImplementation(IAeanMapper mapper, IAeanAnzeigeMapper aeanAnzeigeMapper, IAgruService agruService, IGrpsService grpsService, ISchluesselGenerator schluesselGenerator)
            : base(mapper)
        {
            _AeanAnzeigeMapper = aeanAnzeigeMapper;
            _GrpsService = grpsService;
            _AgruService = agruService;
            _SchluesselGenerator = schluesselGenerator;
        }

        #region Implementation of IAeanService

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return Mapper.HoleEanListeFuer(parameter, keyAgru, keyAaus);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return Mapper.HoleLieferantenBarcodesFuer(parameter, keyAgru, keyAaus);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return Mapper.HoleBarcodesFuer(parameter, keyAgru, keyAaus);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            return Mapper.GibtEsBarcodesFuer(serverParameter, keyAgru, keyAaus);
        }

        /// <summary>
        /// Returns one row per size position, sorted by aean_pos_ref. Example: sizes at positions
        /// 1, 2, 3 and stored barcodes at 1 and 3 give both stored rows, with input and print size
        /// copied in, plus a new row without EAN for position 2. When the mapper returns only a
        /// single row with aean_key_agru 0, that row counts as no barcodes, and the freshly built
        /// size rows are returned instead.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<AeanAnzeige> HoleBarcodesInklGg(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            ObservableCollection<Grps> grpsListe = _GrpsService.LadeArtikelgroessen(serverParameter, keyAgru);
            ObservableCollection<AeanAnzeige> aeanListe = _AeanAnzeigeMapper.HoleBarcodesFuer(serverParameter, keyAgru, keyAaus);
            // Built before the validity check because _ErzeugeAeanListe reads supplier and flag
            // fields from aeanListe[0]. This means aeanListe needs at least one row whenever sizes
            // exist.
            List<AeanAnzeige> aeanListeMitGrpsFeldern = _ErzeugeAeanListe(keyAgru, keyAaus, grpsListe, aeanListe);

            if (_IstAeanListeGueltig(aeanListe))
            {
                // Order matters: rows are first added for missing positions, then sizes are copied
                // into every row of aeanListe, including the rows just added, which match
                // themselves.
                _ErgaenzeAeanListe(aeanListeMitGrpsFeldern, aeanListe);
                _SetzeEingabeUndDruckGroesse(aeanListe, aeanListeMitGrpsFeldern);
            }


            return _IstAeanListeGueltig(aeanListe)
                 ? aeanListe.OrderBy(a => a.aean_pos_ref).ToList()
                 : aeanListeMitGrpsFeldern.OrderBy(g => g.aean_pos_ref).ToList();
        }

        /// <summary>
        /// Each new row takes its position and sizes from one size record, and its supplier,
        /// agru_edi_artikel and agru_manueller_artikel from the first barcode row. The supplier
        /// helpers are evaluated anew for every size.
        /// </summary>
        private List<AeanAnzeige> _ErzeugeAeanListe(int keyAgru, byte keyAaus, IEnumerable<Grps> grpsListe, ObservableCollection<AeanAnzeige> aeanListe)
        {
            return grpsListe
                    .Select(grps =>
                    {
                        var aean = new AeanAnzeige
                        {
                            aean_key_aaus = keyAaus,
                            aean_key_agru = keyAgru,
                            aean_pos_ref = grps.grps_pos_ref,
                            EingabeGroesse = grps.grps_groesse,
                            DruckGroesse = grps.grps_druck,
                            aean_key_lief = _ErmittleKeyLief(aeanListe),
                            lief_kurz = _ErmittleLiefKurz(aeanListe),
                            agru_edi_artikel = aeanListe[0].agru_edi_artikel,
                            agru_manueller_artikel = aeanListe[0].agru_manueller_artikel,
                        };
                        return aean;
                    })
                    .ToList();
        }

        /// <summary>
        /// Supplier key for a new size row: agru_key_lief of row 0 when the list is only the
        /// placeholder row or when no stored barcode has its own aean_key_lief. Otherwise it
        /// returns null, leaving the supplier unset as soon as any barcode carries one.
        /// </summary>
        private int? _ErmittleKeyLief(ObservableCollection<AeanAnzeige> aeanListe)
        {
            if (!_IstAeanListeGueltig(aeanListe))
            {
                return aeanListe[0].agru_key_lief;
            }

            var aean = aeanListe.FirstOrDefault(ae => ae.aean_key_lief != null);
            return aean == null
                ? aeanListe[0].agru_key_lief
                : null;
        }

        /// <summary>
        /// Mirrors _ErmittleKeyLief for the supplier short name and uses the same aean_key_lief
        /// test, so key and name are filled or left null together.
        /// </summary>
        private string _ErmittleLiefKurz(ObservableCollection<AeanAnzeige> aeanListe)
        {
            if (!_IstAeanListeGueltig(aeanListe))
            {
                return aeanListe[0].lief_kurz;
            }

            var aean = aeanListe.FirstOrDefault(ae => ae.aean_key_lief != null);
            return aean == null
                ? aeanListe[0].lief_kurz
                : null;
        }


        /// <summary>
        /// False only for a single row with aean_key_agru 0; an empty list, or any list of two or
        /// more rows, counts as valid.
        /// </summary>
        private bool _IstAeanListeGueltig(ObservableCollection<AeanAnzeige> aeanListe)
        {
            return aeanListe.Count != 1 || aeanListe[0].aean_key_agru != 0;
        }

        /// <summary>
        /// Adds each size row whose aean_pos_ref has no barcode yet. Positions already present keep
        /// their stored row, so this step never gives a position a second row.
        /// </summary>
        private void _ErgaenzeAeanListe(IEnumerable<AeanAnzeige> grpsAeanListe, ICollection<AeanAnzeige> aeanListe)
        {
            foreach (var aean in grpsAeanListe)
            {
                var a = aeanListe.FirstOrDefault(x => x.aean_pos_ref == aean.aean_pos_ref);
                if (a == null)
                {
                    aeanListe.Add(aean);
                }
            }
        }

        /// <summary>
        /// Copies input and print size from the size row with the same aean_pos_ref; barcodes at
        /// positions with no size row keep their values.
        /// </summary>
        private static void _SetzeEingabeUndDruckGroesse(IEnumerable<AeanAnzeige> aeanListe, List<AeanAnzeige> grpsAeanListe)
        {
            foreach (var barcode in aeanListe)
            {
                var grpsBarcode = grpsAeanListe.FirstOrDefault(x => x.aean_pos_ref == barcode.aean_pos_ref);
                if (grpsBarcode != null)
                {
                    barcode.EingabeGroesse = grpsBarcode.EingabeGroesse;
                    barcode.DruckGroesse = grpsBarcode.DruckGroesse;
                }
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Aean> HoleAlleFuer(ServerParameter serverParameter, string ean)
        {
            return Mapper.HoleAlleFuer(serverParameter, ean);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter parameter)
        {
            return Mapper.HoleEdiArtikelOhneBilder(parameter);
        }

        /// <summary>
        /// Stops before any change when the display mapper finds duplicate EANs and returns that
        /// mapper's collected errors. Placeholders are replaced before the transaction starts, so
        /// the list that is saved already holds the generated numbers.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereListeInTransaktion(ServerParameter parameter, IList<Aean> liste)
        {
            if (_AeanAnzeigeMapper.PruefeAufDoppelteEans(parameter, liste))
                return _AeanAnzeigeMapper.AktuelleFehlermeldungen;

            _ErsetzeAutoBarcodes(parameter, liste);

            return _SpeichereListeInTransaktion(parameter, liste);
        }

        private void _ErsetzeAutoBarcodes(ServerParameter parameter, IEnumerable<Aean> liste)
        {
            foreach (var barcode in liste.Where(_BarcodeWurdeAutomatischHinzugefuegt))
            {
                _ErsetzeBarcodeFuer(parameter, barcode);
            }
        }

        /// <summary>
        /// Matches only the exact placeholder string; null or empty EANs fail the first test.
        /// </summary>
        private bool _BarcodeWurdeAutomatischHinzugefuegt(Aean x)
        {
            return !string.IsNullOrEmpty(x.aean_ean13) && x.aean_ean13.Equals(_AutoBarcode);
        }

        private void _ErsetzeBarcodeFuer(ServerParameter parameter, Aean barcode)
        {
            string aean13 = _SchluesselGenerator.HoleSchluesselFuer(parameter).ToString();

            barcode.aean_ean13 = _AutoBarcode.Replace("xxxxxxxx", aean13.PadLeft(8,'0'));
        }


        /// <summary>
        /// Runs the save inside DbSession's transaction. Any exception is logged with the user id
        /// (empty when serverParameter is null) under "IPOS" and turned into a DatenbankFehler, so
        /// callers get an error object instead of an exception.
        /// </summary>
        protected FehlerObjekt _SpeichereListeInTransaktion(ServerParameter serverParameter, IList<Aean> liste)
        {
            try
            {
                return DbSession.FuehreInTransaktionAus(_SpeichereListeUndAktualisiereArtikel(serverParameter, liste));
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, string.Equals(serverParameter, null) ? string.Empty : serverParameter.UserId, "IPOS");
                return new FehlerObjekt(FehlerNummer.DatenbankFehler);
            }
        }

        /// <summary>
        /// Returns the save as a delegate, so the work runs only once the transaction supplies its
        /// IDbZugriff.
        /// </summary>
        protected Func<IDbZugriff, FehlerObjekt> _SpeichereListeUndAktualisiereArtikel(ServerParameter serverParameter,
            IList<Aean> liste)
        {
            return dbZugriff => _SpeichereListe(serverParameter, liste, dbZugriff);
        }

        /// <summary>
        /// Both the mapper and the Agru service are bound to the transaction's dbZugriff before
        /// use, so all three steps share one database access. An error from any step ends the
        /// sequence early. The edit date is updated only for the aean_key_agru of liste[0], so the
        /// list must not be empty.
        /// </summary>
        private FehlerObjekt _SpeichereListe(ServerParameter serverParameter, IList<Aean> liste, IDbZugriff dbZugriff)
        {
            Mapper.InitialisiereMapper(dbZugriff);
            _AgruService.InitialisiereImplementation(dbZugriff);
            FehlerObjekt result = Mapper.EntferneEanBeiGeloeschtenArtikeln(serverParameter, liste);
            if (result.HatFehler())
                return result;

            result = SpeichereListe(serverParameter, liste);

            if (result.HatFehler())
                return result;

            result.AddRange(_AgruService.AktualisiereEditdat(serverParameter, liste[0].aean_key_agru));
            return result;
        }

        #endregion
    }
}
