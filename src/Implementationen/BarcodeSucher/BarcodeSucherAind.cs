/*
 * Barcode searcher that runs only when the server parameter's IposNl flag is set, and then hands
 * off to the mapper's AIND lookup. Its bit in the option byte comes from BarcodeSucherNummer.AIND.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BarcodeSucherAind : BarcodeSucherBasis
    {
      public BarcodeSucherAind()
            : this(new BarcodeSucheMapper())
        { }

        public BarcodeSucherAind(IBarcodeSucheMapper barcodeSucheMapper)
            : base(barcodeSucheMapper)
        { }

        protected override void _SetzeBitPosition()
        {
            _BitPosition = (int)BarcodeSucherNummer.AIND;
        }

        protected override IList<ArtikelSuche> _HoleSuchergebnis(ServerParameter parameter, string suchtext)
        {
            // Without the flag an empty list is returned, not null.
            if (!parameter.IposNl)
            {
                return new List<ArtikelSuche>();
            }

            return Mapper.HoleSuchergebnisViaAind(parameter, suchtext);
        }
    }
}
