/*
 * Contract without WCF attributes for one method, which takes GutscheineErzeugenParameter and
 * returns a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IGutscheineErzeugenParameterPruefung
    {
        FehlerObjekt FuehrePruefungenDurch(GutscheineErzeugenParameter erzeugenParameter);
    }
}
