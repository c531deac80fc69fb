/*
 * Declares the Sybe mapper contract on IBerechtigungDatenMapper rather than IDatenMapper, and adds
 * no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISybeMapper : IBerechtigungDatenMapper<Sybe>
    {
    }
}
