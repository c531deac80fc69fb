/*
 * Maps Napr rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaprMapper : DatenMapperBasis<Napr>, INaprMapper
    {
    }
}
