/*
 * Mapper for Easy records; all of its behavior comes from DatenMapperBasis<Easy>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EasyMapper : DatenMapperBasis<Easy>, IEasyMapper
    {
    }
}
