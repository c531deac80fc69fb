/*
 * Validates voucher-creation input and returns a FehlerObjekt that gets one localized message per
 * failed check. Only the requested count is checked.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Prüft die Eingaben, mit denen Gutscheine erzeugt werden.
    /// </summary>
    public class GutscheineErzeugenParameterPruefung : IGutscheineErzeugenParameterPruefung
    {
        public FehlerObjekt FuehrePruefungenDurch(GutscheineErzeugenParameter erzeugenParameter)
        {
            var fehlerObjekt = new FehlerObjekt();
            // A count of zero or a negative count is rejected.
            if (erzeugenParameter.Anzahl < 1)
            {
                fehlerObjekt.Add(StaticsResourcen.Resourcen["Gutscheine_AnzahlMussGroesserNullSein"]);
            }
            return fehlerObjekt;
        }
    }
}
