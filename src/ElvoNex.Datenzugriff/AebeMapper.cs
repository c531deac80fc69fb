/*
 * Mapper for Aebe, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AebeMapper : DatenMapperBasis<Aebe>, IAebeMapper
    {
    }
}
