/*
 * Builds the home root entry as a single leaf through Init rather than as a parent with children,
 * so it carries its own form key and module.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class HomeMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            return new Menuepunkt().Init(StaticsResourcen.Resourcen["Home"], "HomeControl", LizenzModule.Standard, true);
        }
    }
}
