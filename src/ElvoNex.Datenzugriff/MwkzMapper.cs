/*
 * Maps Mwkz rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MwkzMapper : DatenMapperBasis<Mwkz>, IMwkzMapper
    {
    }
}
