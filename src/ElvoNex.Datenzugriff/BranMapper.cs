/*
 * Data mapper for Bran rows, whose override sets bran_branche as the Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BranMapper : DatenMapperBasis<Bran>, IBranMapper
    {
        protected override string Kennzeichenspalte => "bran_branche";
    }
}
