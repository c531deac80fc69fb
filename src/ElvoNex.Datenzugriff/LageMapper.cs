/*
 * Overrides the base Kennzeichenspalte with lage_lagerplatz and inherits everything else.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LageMapper : DatenMapperBasis<Lage>, ILageMapper
    {
        protected override string Kennzeichenspalte => "lage_lagerplatz";
    }
}
