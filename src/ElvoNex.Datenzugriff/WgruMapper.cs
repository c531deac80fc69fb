/*
 * Mapper for Wgru, also registered under the IWarengruppeMapper contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WgruMapper : DatenMapperBasis<Wgru>, IWgruMapper, IWarengruppeMapper
    {
    }
}
