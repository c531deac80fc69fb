/*
 * Maps Spra rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SpraMapper : DatenMapperBasis<Spra>, ISpraMapper
    {
    }
}
