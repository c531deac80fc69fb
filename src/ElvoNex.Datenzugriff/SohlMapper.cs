/*
 * Overrides the base Kennzeichenspalte with sohl_sohle and inherits everything else.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SohlMapper : DatenMapperBasis<Sohl>, ISohlMapper
    {
        protected override string Kennzeichenspalte => "sohl_sohle";
    }
}
