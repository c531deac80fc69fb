/*
 * Maps Rabf rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabfMapper : DatenMapperBasis<Rabf>, IRabfMapper
    {
    }
}
