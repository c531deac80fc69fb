/*
 * Data mapper for Brei rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BreiMapper : DatenMapperBasis<Brei>, IBreiMapper
    {
    }
}
