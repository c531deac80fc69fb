/*
 * Maps Rela rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RelaMapper : DatenMapperBasis<Rela>, IRelaMapper
    {
    }
}
