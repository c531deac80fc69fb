/*
 * Data mapper for Aukt rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AuktMapper : DatenMapperBasis<Aukt>, IAuktMapper
    {
    }
}
