/*
 * Maps Prak rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class PrakMapper : DatenMapperBasis<Prak>, IPrakMapper
    {
    }
}
