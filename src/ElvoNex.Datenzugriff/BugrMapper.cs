/*
 * Data mapper for Bugr rows, whose override sets bugr_grund as the Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BugrMapper : DatenMapperBasis<Bugr>, IBugrMapper
    {
        protected override string Kennzeichenspalte => "bugr_grund";
    }
}
