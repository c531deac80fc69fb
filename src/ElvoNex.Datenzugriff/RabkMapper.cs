/*
 * Maps Rabk rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabkMapper : DatenMapperBasis<Rabk>, IRabkMapper
    {
    }
}
