/*
 * Builds the inventory root entry with eight leaf children, all using LizenzModule.Standard. The
 * caption key "Auswertungen" is also the title of another root menu. That does not clash, because
 * only the form keys are checked for uniqueness.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class InventurMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Inventur"]);

            result.Add(StaticsResourcen.Resourcen["Stichtag"], "InventurControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Zaehlen"], "InventurZaehlungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["ZaehlungsUebersicht"], "InventurZaehlungsUebersichtControl", LizenzModule.Standard, true, 0, 0);
            // This form key is compared in the duplicate check like every other key, even though
            // its name does not end in "Control".
            result.Add(StaticsResourcen.Resourcen["Differenzbearbeitung"], "InventurNavigationBasis", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Abgleich"], "InventurAbgleichControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["StichtagDurchfuehren"], "InventurStichtagDurchfuehrenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Bewertung"], "InventurBewertungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Auswertungen"], "InventurAuswertungenControl", LizenzModule.Standard, true, 0, 0);

            return result;
        }
    }
}
