using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class HomeMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt().Init(StaticsResourcen.Resourcen["Home"], "HomeControl", LizenzModule.Standard, true);

            return result;
        }
    }
}
