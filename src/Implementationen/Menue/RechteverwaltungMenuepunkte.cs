using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class RechteverwaltungMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt().Init(StaticsResourcen.Resourcen["Rechteverwaltung"], "RechteverwaltungControl", LizenzModule.Standard, true);

            return result;
        }
    }
}
