/*
 * Mapper for Farb records whose Kennzeichenspalte is overridden to the column farb_farbe.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FarbMapper : DatenMapperBasis<Farb>, IFarbMapper
    {
        protected override string Kennzeichenspalte => "farb_farbe";
    }
}
