/*
 * Maps Napl rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaplMapper : DatenMapperBasis<Napl>, INaplMapper
    {
    }
}
