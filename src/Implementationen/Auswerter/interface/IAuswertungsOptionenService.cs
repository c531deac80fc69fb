/*
 * Contract for evaluation options and key-figure settings. The options can be read as configured
 * or with explicit EK and VK gross/net choices. LeseBerechnungsArtDerKennzahlen yields an integer
 * calculation mode, and WirdDerNettoVkBenutzt and WirdDerNettoEkBenutzt each test such a mode.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IAuswertungsOptionenService
    {
        IAuswertungsOptionen ErmittleAuswertungsOptionen(ServerParameter serverParameter);

        IAuswertungsOptionen ErmittleAuswertungsOptionen(
            ServerParameter serverParameter,
            BruttoNettoEnum ekWert,
            BruttoNettoEnum vkWert);

        /// <summary>
        /// When called without the second argument, berechnungsArtDerKennzahlen is 0.
        /// </summary>
        int LeseBerechnungsArtDerKennzahlenAus(ServerParameter serverParameter, int berechnungsArtDerKennzahlen = 0);
        bool WirdRohertragProzentVonVkNettoBerechnet(ServerParameter serverParameter);
        bool WerdenReduzierungenVomVkSollBerechnet(ServerParameter serverParameter);
        bool WirdDerNettoVkBenutzt(int berechnungsArtDerKennzahlen);
        bool WirdDerNettoEkBenutzt(int berechnungsArtDerKennzahlen);
    }
}
