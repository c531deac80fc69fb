/*
 * Overrides the base Kennzeichenspalte with risi_risiko and inherits everything else.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RisiMapper : DatenMapperBasis<Risi>, IRisiMapper
    {
        protected override string Kennzeichenspalte => "risi_risiko";
    }
}
