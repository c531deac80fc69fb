/*
 * Maps Rabm rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabmMapper : DatenMapperBasis<Rabm>, IRabmMapper
    {
    }
}
