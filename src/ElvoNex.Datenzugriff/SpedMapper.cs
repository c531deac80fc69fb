/*
 * Maps Sped rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SpedMapper : DatenMapperBasis<Sped>, ISpedMapper
    {
    }
}
