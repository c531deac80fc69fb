/*
 * Contract that builds the menu structure from a license and the effective role permissions.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IMenueService
    {
        List<Menuepunkt> ErmittleMenuestruktur(
            Lize lizenz,
            BenutzerRolle effektiveBerechtigungen);
    }
}
