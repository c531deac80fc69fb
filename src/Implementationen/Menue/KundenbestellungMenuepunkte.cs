/*
 * Builds the customer-order root entry with three leaves plus a nested settings group of two
 * leaves. All five leaves pass LizenzModule.Kundenbestellung, so they share one module value for
 * licensing.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class KundenbestellungMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Kundenbestellung"]);

            result.Add(StaticsResourcen.Resourcen["Beleguebersicht"], "BelegUebersichtControl", LizenzModule.Kundenbestellung, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["NeueKundenbestellung"], "BelegControl", LizenzModule.Kundenbestellung, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Faktura"], "FakturaControl", LizenzModule.Kundenbestellung, true, 0, 0);
            result.Add(_EinstellungenSubMenuepunkt());

            return result;
        }

        /// <summary>
        /// The caption key "Einstellungen" is also the title of the top-level settings menu.
        /// Because this entry has children, its own form key is never checked for duplicates.
        /// </summary>
        private static Menuepunkt _EinstellungenSubMenuepunkt()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Einstellungen"]);

            result.Add(StaticsResourcen.Resourcen["Zahlungskonditionen"], "BelegKonditionenControl", LizenzModule.Kundenbestellung, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Mahnstufen"], "MahnstufenControl", LizenzModule.Kundenbestellung, true, 0, 0);

            return result;
        }
    }
}
