/*
 * Mapper for Fobe records; all of its behavior comes from BerechtigungDatenMapper<Fobe>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FobeMapper : BerechtigungDatenMapper<Fobe>, IFobeMapper
    {
    }
}
