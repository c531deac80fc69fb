/*
 * Mapper for Weit that overrides Kennzeichenspalte with weit_weite.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WeitMapper : DatenMapperBasis<Weit>, IWeitMapper
    {
        protected override string Kennzeichenspalte => "weit_weite";
    }
}
