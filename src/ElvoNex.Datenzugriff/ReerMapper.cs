/*
 * Maps Reer rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ReerMapper : DatenMapperBasis<Reer>, IReerMapper
    {
    }
}
