/*
 * Mapper for Etgr records; all of its behavior comes from DatenMapperBasis<Etgr>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EtgrMapper : DatenMapperBasis<Etgr>, IEtgrMapper
    {
    }
}
