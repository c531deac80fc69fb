/*
 * Builds the sales menu as one flat Menuepunkt with no nested submenus, each entry pairing a
 * caption looked up by key in StaticsResourcen with a control name string. Some entries also pass
 * a LizenzModule value through a three-argument Add overload.
 */
using GlobaleDefinitionen;
using ElvoNex.Resourcen;

namespace Implementationen.Menue
{
    /// <summary>
    /// Verkaufsmenuepunkte + Erstellung
    /// </summary>
    public static class VerkaufMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            var menue = new Menuepunkt(StaticsResourcen.Resourcen["Verkauf"]);

            // The root caption and the first entry both use the "Verkauf" key, so they get the
            // same caption string.
            menue.Add(StaticsResourcen.Resourcen["Verkauf"], "VerControl");

            // Only the price module and the three returns entries pass a LizenzModule; the three
            // returns entries share LizenzModule.Retouren, and every later entry uses the
            // two-argument overload.
            menue.Add(StaticsResourcen.Resourcen["Preismodul"], "PmaControl", LizenzModule.Preismodul);
            menue.Add(StaticsResourcen.Resourcen["RetourenUebersicht"], "RetourenControl", LizenzModule.Retouren);
            menue.Add(StaticsResourcen.Resourcen["NeueKundenRetoure"], "RetourenVerwaltungControl", LizenzModule.Retouren);
            menue.Add(StaticsResourcen.Resourcen["NeueLagerRetoure"], "LagerRetourenVerwaltungControl", LizenzModule.Retouren);
            menue.Add(StaticsResourcen.Resourcen["Gutscheinverwaltung"], "GutscheinverwaltungControl");
            menue.Add(StaticsResourcen.Resourcen["Gutscheinhistorie"], "GutscheinhistorieControl");
            menue.Add(StaticsResourcen.Resourcen["KassenbonUebersicht"], "KassenbonUebersichtControl");
            menue.Add(StaticsResourcen.Resourcen["Transfers"], "TrfsControl");
            menue.Add(StaticsResourcen.Resourcen["Filialverschiebung"], "TsfEinzelbuchungControl");
            menue.Add(StaticsResourcen.Resourcen["Importprotokolle"], "ExImpControl");
            menue.Add(StaticsResourcen.Resourcen["NachbearbeitungKassenimport"], "InbBearbeitungControl");
            menue.Add(StaticsResourcen.Resourcen["ExportKassenJournal"], "ExportKassenJournalControl");
            menue.Add(StaticsResourcen.Resourcen["Kundenbindung"], "KundenanbindungControl");
            menue.Add(StaticsResourcen.Resourcen["Tagesbericht"], "TagesberichtUebersichtControl");
            menue.Add(StaticsResourcen.Resourcen["Rabattgutscheine"], "RabattgutscheinControl");
            menue.Add(StaticsResourcen.Resourcen["FibuExport"], "FibuControl");
            menue.Add(StaticsResourcen.Resourcen["Marktplatzpreise"], "MarktplatzPreiseControl");
       
            return menue;
        }

    }
}
