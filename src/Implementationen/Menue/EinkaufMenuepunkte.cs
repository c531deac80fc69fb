/*
 * Builds the purchasing root entry with nine children. Six children use LizenzModule.Standard,
 * while OrderResponse, Rechnungskontrolle and EasyLimit each carry their own module value.
 * MenueImplementation passes each value to SetzeIstLizenziert when it evaluates that leaf.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class EinkaufMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Einkauf"]);

            result.Add(StaticsResourcen.Resourcen["Auftragsuebersicht"], "AubControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Auftragshistorie"], "AuftragshistorieControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Auftragsbearbeitung"], "AnbControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Bestellvorschlag"], "NosmControl", LizenzModule.Standard, true, 0, 0);
            // This entry and the Rechnungskontrolle and EasyLimit entries below carry module
            // values other than Standard.
            result.Add(StaticsResourcen.Resourcen["OrderResponse"], "OrderResponseControl", LizenzModule.OrderResponse, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Wareneingang"], "WeControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Sammeldruck"], "SammeldruckControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Rechnungskontrolle"], "InvControl", LizenzModule.Rechnungskontrolle, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["EasyLimit"], "EasyLimitControl", LizenzModule.EasyLimit, true, 0, 0);

            return result;
        }
    }
}
