/*
 * Builds the rights-management root entry as a single leaf through Init, with form key
 * "RechteverwaltungControl" and LizenzModule.Standard.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class RechteverwaltungMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            return new Menuepunkt().Init(StaticsResourcen.Resourcen["Rechteverwaltung"], "RechteverwaltungControl", LizenzModule.Standard, true);
        }
    }
}
