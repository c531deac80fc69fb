/*
 * Looks up articles by Ipos barcode. The text is trimmed, and a 10-character code is prefixed with
 * the client number padded to two digits. It goes to the mapper only if the result is exactly 12
 * characters long; any other length gives an empty list.
 */
using System.Collections.Generic;
using System.Globalization;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BarcodeSucherIpos : BarcodeSucherBasis
    {
        private const int _LaengeIposBarcodeOhneMandant = 10;
        private const int _LaengeIposBarcode = 12;

        public BarcodeSucherIpos() : this(new BarcodeSucheMapper())
        {
        }

        public BarcodeSucherIpos(IBarcodeSucheMapper barcodeSucheMapper) : base(barcodeSucheMapper)
        {
        }

        protected override void _SetzeBitPosition()
        {
            _BitPosition = 0;
        }

        protected override IList<ArtikelSuche> _HoleSuchergebnis(ServerParameter parameter, string suchtext)
        {
            if (string.IsNullOrEmpty(suchtext))
            {
                return new List<ArtikelSuche>();
            }

            // Trimming comes before the length checks, so surrounding spaces do not change which
            // branch is taken.
            suchtext = suchtext.TrimStart().TrimEnd();

            if (_BarcodeEnthaeltKeinenMandant(suchtext))
            {
                // Example: Mandant 5 and "1234567890" give "051234567890". A Mandant of three or
                // more digits makes 13 or more characters, so no search happens.
                suchtext = _ErweitereBarcodeUmMandant(parameter, suchtext);
            }

            // Double negation: the mapper is called only when the length is exactly 12.
            if (!_SuchtextIstKeinIposBarcode(suchtext))
            {
                return Mapper.HoleSuchergebnisViaIposBarcode(parameter, suchtext);
            }
            return new List<ArtikelSuche>();
        }

        private string _ErweitereBarcodeUmMandant(ServerParameter parameter, string suchtext)
        {
            return parameter.Mandant.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0') + suchtext;
        }

        private bool _BarcodeEnthaeltKeinenMandant(string suchtext)
        {
            return suchtext.Length.Equals(_LaengeIposBarcodeOhneMandant);
        }

        private bool _SuchtextIstKeinIposBarcode(string suchtext)
        {
            return !suchtext.Length.Equals(_LaengeIposBarcode);
        }
    }
}
