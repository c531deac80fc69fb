using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Fobe mapper built on IBerechtigungDatenMapper, so it also offers HoleDistinct.
    /// </summary>
    public interface IFobeMapper : IBerechtigungDatenMapper<Fobe>
    {
    }
}
