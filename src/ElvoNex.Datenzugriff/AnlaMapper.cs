/*
 * Mapper for Anla, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AnlaMapper : DatenMapperBasis<Anla>, IAnlaMapper
    {
    }
}
