/*
 * Mapper for Vere; all behaviour comes from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class VereMapper : DatenMapperBasis<Vere>, IVereMapper
    {
    }
}
