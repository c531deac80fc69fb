/*
 * Data mapper for Beig rows, whose override sets beig_eigenschaft as the Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BeigMapper : DatenMapperBasis<Beig>, IBeigMapper
    {
        protected override string Kennzeichenspalte => "beig_eigenschaft";
    }
}
