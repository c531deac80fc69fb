/*
 * Maps Prap rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class PrapMapper : DatenMapperBasis<Prap>, IPrapMapper
    {
    }
}
