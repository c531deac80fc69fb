/*
 * Aube mapper built on IBerechtigungDatenMapper, so it also offers HoleDistinct.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAubeMapper : IBerechtigungDatenMapper<Aube>
    {
    }
}
