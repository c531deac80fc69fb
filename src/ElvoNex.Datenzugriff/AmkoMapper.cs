/*
 * Mapper for Amko, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AmkoMapper : DatenMapperBasis<Amko>, IAmkoMapper
    {
    }
}
