/*
 * Maps Refn rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RefnMapper : DatenMapperBasis<Refn>, IRefnMapper
    {
    }
}
