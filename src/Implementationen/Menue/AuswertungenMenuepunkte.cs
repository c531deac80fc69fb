/*
 * Builds the evaluations root entry with seven children. Five children use LizenzModule.Standard.
 * The Infoterminal and MehrfachauswahlReports entries carry their own module values, and
 * MenueImplementation hands each value to SetzeIstLizenziert.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class AuswertungenMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Auswertungen"]);

            result.Add(StaticsResourcen.Resourcen["Artikelfilter"], "ArtikelFilterControl", LizenzModule.Standard, true, 0, 0);
            // The module value differs from Standard here, so this entry's licensing is evaluated
            // separately from its siblings.
            result.Add(StaticsResourcen.Resourcen["Infoterminal"], "InfoterminalControl", LizenzModule.Infoterminal, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["KER"], "KerFilterControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Kundenexport"], "ExportKundenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Umsatzabfrage"], "UabEinstellungenMenueControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Warenbewegungsliste"], "WabeControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["MehrfachauswahlReports"], "MehrfachauswahlReportsControl", LizenzModule.MehrfachauswahlReports, true, 0, 0);

            return result;
        }
    }
}
