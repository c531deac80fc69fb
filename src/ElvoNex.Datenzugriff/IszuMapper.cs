/*
 * Implements IIszuMapper entirely through DatenMapperBasis<Iszu>, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class IszuMapper : DatenMapperBasis<Iszu>, IIszuMapper
    {
    }
}
