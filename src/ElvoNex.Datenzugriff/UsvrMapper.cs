/*
 * Mapper for Usvr; all behaviour comes from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class UsvrMapper : DatenMapperBasis<Usvr>, IUsvrMapper
    {
    }
}
