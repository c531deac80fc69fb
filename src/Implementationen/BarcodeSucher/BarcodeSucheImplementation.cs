/*
 * Runs one barcode text through a list of searchers and joins their article results.
 * BarcodeSucheImplementation first checks that the text is not empty and that there is at least
 * one searcher. It then reads a scanner-format option once and caches it for the life of the
 * instance, and passes text and option to each searcher in list order. The factory's default list
 * holds the Ipos, FremdEan and Aind searchers. BarcodeSucherFremdEan skips texts shorter than 10
 * characters unless option 112 allows them; otherwise it asks the mapper.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BarcodeSucheImplementation : IBarcodeSucheService
    {
        /// <summary>
        /// Option number read through the option service; its value is cast to byte and handed to
        /// every searcher.
        /// </summary>
        private const int _BarcodeOption = 108;
        private readonly IOptiService _OptiService;
        private readonly IList<IBarcodeSucher> _BarcodeSucher;
        /// <summary>
        /// Null means the option has not been read yet. After the first search the value is kept
        /// for this instance, so a later option change or a different ServerParameter is not seen.
        /// </summary>
        private byte? _OptionBarcodeScannerFormate = null;

        public BarcodeSucheImplementation() : this(new OptiImplementation(), new BarcodeSucherFabrik().ErzeugeListe()) { }

        public BarcodeSucheImplementation(IOptiService optiService, IList<IBarcodeSucher> barcodeSucher)
        {
            _OptiService = optiService;
            _BarcodeSucher = barcodeSucher;
        }

        public IList<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchtext)
        {
            // No searchers, or a null or empty text, give an empty list, and the option is then
            // never read.
            if (!_SucheKannGestartetWerden(suchtext))
            {
                return new List<ArtikelSuche>();
            }
            byte barcodeOption = _ErmittleOptionFuerBarcodeScannerFormate(parameter);
            return _HoleSuchergebnisFuer(parameter, suchtext, barcodeOption);
        }

        private byte _ErmittleOptionFuerBarcodeScannerFormate(ServerParameter serverParameter)
        {
            if (_OptionBarcodeScannerFormate == null)
            {
                // The int is cast to byte without a range check, so in an unchecked context 300
                // becomes 44.
                _OptionBarcodeScannerFormate = (byte)_OptiService.HoleIntWertMitDefault(serverParameter, _BarcodeOption);
            }
            return _OptionBarcodeScannerFormate.Value;
        }

        private IList<ArtikelSuche> _HoleSuchergebnisFuer(ServerParameter parameter, string suchtext, byte option)
        {
            List<ArtikelSuche> suchergebnis = new List<ArtikelSuche>();
            // Results are appended in list order and duplicates are kept, so an article found by
            // two searchers appears twice.
            foreach (IBarcodeSucher sucher in _BarcodeSucher)
            {
                suchergebnis.AddRange(sucher.HoleSuchergebnis(parameter, suchtext, option));
            }
            return suchergebnis;
        }

        private bool _SucheKannGestartetWerden(string suchtext)
        {
            return _BarcodeSucher.Any() && !string.IsNullOrEmpty(suchtext);
        }
    }

    public class BarcodeSucherFabrik : IBarcodeSucherFabrik
    {
        public IList<IBarcodeSucher> ErzeugeListe()
        {
            // The order of this list sets the order of the combined result.
            return new List<IBarcodeSucher>() { new BarcodeSucherIpos(), new BarcodeSucherFremdEan(), new BarcodeSucherAind() };
        }
    }

    public class BarcodeSucherFremdEan : BarcodeSucherBasis
    {
        /// <summary>
        /// Option whose bool value decides whether EANs shorter than 10 characters are looked up.
        /// </summary>
        private const int _BarcodeOption = 112;
        private readonly IOptiService _OptiService;

        public BarcodeSucherFremdEan() : this(new BarcodeSucheMapper(), new OptiImplementation()) { }

        public BarcodeSucherFremdEan(IBarcodeSucheMapper barcodeSucheMapper, IOptiService optiService) : base(barcodeSucheMapper)
        {
            _OptiService = optiService;
        }

        protected override void _SetzeBitPosition()
        {
            // Bit index for this searcher; the Ipos searcher uses 0.
            _BitPosition = 1;
        }

        protected override IList<ArtikelSuche> _HoleSuchergebnis(ServerParameter parameter, string suchtext)
        {
            // Example: "123456789" (9 characters) with the option false returns an empty list, and
            // with it true goes to the mapper. Ten or more characters always go to the mapper.
            if (suchtext.Length < 10 && _SollenKurzeEansIgnoriertWerden(parameter))
            {
                return new List<ArtikelSuche>();
            }
            return Mapper.HoleSuchergebnisViaFremdEan(parameter, suchtext);
        }

        private bool _SollenKurzeEansIgnoriertWerden(ServerParameter parameter)
        {
            // Read on every call, unlike the cached scanner-format option.
            bool zulaessig = _OptiService.HoleBoolWertMitDefault(parameter, _BarcodeOption);
            return !zulaessig;
        }
    }
}
