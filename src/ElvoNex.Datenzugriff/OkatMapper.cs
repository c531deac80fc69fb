/*
 * Maps Okat rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class OkatMapper : DatenMapperBasis<Okat>, IOkatMapper
    {
    }
}
