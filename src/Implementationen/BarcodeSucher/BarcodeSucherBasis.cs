/*
 * Base for barcode searchers. Each subclass names a bit position, and HoleSuchergebnis calls the
 * subclass search only when that bit is set in the option byte; otherwise it returns an empty
 * list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public abstract class BarcodeSucherBasis : ImplementationenBasis<ArtikelSuche, IBarcodeSucheMapper>, IBarcodeSucher
    {
        protected int _BitPosition;

        protected BarcodeSucherBasis(IBarcodeSucheMapper barcodeSucheMapper)
            : base(barcodeSucheMapper)
        {
            // This virtual call runs in the base constructor, before the subclass constructor
            // body, so the override cannot rely on subclass fields.
            _SetzeBitPosition();
        }

        protected abstract void _SetzeBitPosition();

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchtext, byte option)
        {
            if (_MussNichtGesuchtWerden(option))
            {
                return new List<ArtikelSuche>();
            }
            return _HoleSuchergebnis(parameter, suchtext);
        }

        protected bool _MussNichtGesuchtWerden(byte option)
        {
            // Example: bit position 2 tests mask 4, so option 6 (binary 110) searches and option 3
            // (binary 011) does not.
            return ((option & (1 << _BitPosition)) == 0);
        }

        protected abstract IList<ArtikelSuche> _HoleSuchergebnis(ServerParameter parameter, string suchtext);
    }
}
