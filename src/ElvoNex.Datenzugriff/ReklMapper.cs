/*
 * Overrides the base Kennzeichenspalte with rekl_reklgru and inherits everything else.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ReklMapper : DatenMapperBasis<Rekl>, IReklMapper
    {
        protected override string Kennzeichenspalte => "rekl_reklgru";
    }
}
