/*
 * Maps Robe rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RobeMapper : DatenMapperBasis<Robe>, IRobeMapper
    {
    }
}
