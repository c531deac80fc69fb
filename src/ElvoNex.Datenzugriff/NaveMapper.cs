/*
 * Maps Nave rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaveMapper : DatenMapperBasis<Nave>, INaveMapper
    {
    }
}
