/*
 * Maps Rema rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RemaMapper : DatenMapperBasis<Rema>, IRemaMapper
    {
    }
}
