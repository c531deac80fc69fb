/*
 * BenutzerRolle mapper that adds nothing to the generic IDatenMapper contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBenutzerRollenMapper : IDatenMapper<BenutzerRolle>
    {
    }
}
