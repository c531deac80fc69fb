/*
 * Maps Ofar rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class OfarMapper : DatenMapperBasis<Ofar>, IOfarMapper
    {
    }
}
