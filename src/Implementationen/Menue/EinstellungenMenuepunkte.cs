/*
 * Builds the settings root entry with nine direct leaf entries and two nested groups, giving this
 * menu three levels. The filter group holds two entries and the print group holds six. Both groups
 * are inserted between Bestellvorschlag and Grundeinstellungen through the Add overload that takes
 * a Menuepunkt. Every leaf uses LizenzModule.Standard. MenueImplementation recurses into both
 * groups for licensing, permission and the duplicate form key check.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class EinstellungenMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Einstellungen"]);

            // The caption keys "Home", "NOS", "Bestellvorschlag" and "Inventur" also appear in
            // other menus. Only form keys are checked for uniqueness, and these differ, for
            // example "HomeEinstellungenControl" versus "HomeControl".
            result.Add(StaticsResourcen.Resourcen["Home"], "HomeEinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Anzeige"], "EinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["EDI"], "LieferantenEinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["NOS"], "NosEinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Bestellvorschlag"], "NosmEinstellungenControl", LizenzModule.Standard, true, 0, 0);
            // These groups have children, so MenueImplementation does not evaluate their own
            // licensing. Instead, the inner groups get their permission from their leaves before
            // this settings entry is set from all its children.
            result.Add(_FilterSubMenuepunkt());
            result.Add(_DruckSubMenuepunkt());
            result.Add(StaticsResourcen.Resourcen["Grundeinstellungen"], "GrundeinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Retouren"], "RetourenEinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Artikelverkaufskonditionen"], "ArtikelVkKonditionenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Inventur"], "InventurEinstellungenControl", LizenzModule.Standard, true, 0, 0);

            return result;
        }

        /// <summary>
        /// Builds the filter-settings group: a captioned parent with two leaf entries.
        /// </summary>
        private static Menuepunkt _FilterSubMenuepunkt()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["AuswertungenFilterEinstellungen"]);

            result.Add(StaticsResourcen.Resourcen["EinzelAuswertungenFilterEinstellungen"], "AuswertungenEinstellungenMenuControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["GruppenAuswertungenFilterEinstellungen"], "KerAuswertungenEinstellungenMenuControl", LizenzModule.Standard, true, 0, 0);

            return result;
        }

        /// <summary>
        /// Builds the print-settings group: a captioned parent with six leaf entries.
        /// </summary>
        private static Menuepunkt _DruckSubMenuepunkt()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Druck"]);

            result.Add(StaticsResourcen.Resourcen["Adressen"], "DruckeinstellungenControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Belege"], "BelegartTextbausteineControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Etiketten"], "EtikettenSortierReihenfolgeControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["TextBausteine"], "TextbausteineMenueControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Sortierung"], "BestellungSortierungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["BelegeMailen"], "BelegartTextbausteineMailenControl", LizenzModule.Standard, true, 0, 0);

            return result;
        }
    }
}
