/*
 * Overrides the base Kennzeichenspalte with redu_redgru and inherits everything else.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ReduMapper : DatenMapperBasis<Redu>, IReduMapper
    {
        protected override string Kennzeichenspalte => "redu_redgru";
    }
}
