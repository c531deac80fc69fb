/*
 * Maps Nama rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NamaMapper : DatenMapperBasis<Nama>, INamaMapper
    {
    }
}
