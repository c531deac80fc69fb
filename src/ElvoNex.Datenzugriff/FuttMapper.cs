/*
 * Mapper for Futt records whose Kennzeichenspalte is overridden to the column futt_futter.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FuttMapper : DatenMapperBasis<Futt>, IFuttMapper
    {
        protected override string Kennzeichenspalte => "futt_futter";
    }
}
