/*
 * Mapper for Erle records whose Kennzeichenspalte is overridden to the column erle_erlebnis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ErleMapper : DatenMapperBasis<Erle>, IErleMapper
    {
        protected override string Kennzeichenspalte => "erle_erlebnis";
    }
}
