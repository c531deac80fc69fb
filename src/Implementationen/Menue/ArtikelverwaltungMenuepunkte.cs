/*
 * Builds the article-management root entry as a parent Menuepunkt with a localized caption and
 * fifteen child entries. Each child pairs a localized caption with a form key string, and every
 * child uses LizenzModule.Standard. MenueImplementation later walks these children to set
 * licensing, permission and message. It also compares their form keys against every other menu to
 * find duplicates.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen.Menue
{
    public static class ArtikelverwaltungMenuepunkte
    {
        public static Menuepunkt ErstelleMenuepunkte()
        {
            // The parent gets only a caption. Because it has children, its permission is later
            // derived from them. The resource key "Artikelverwaltung" is used for both the parent
            // and the first child.
            Menuepunkt result = new Menuepunkt(StaticsResourcen.Resourcen["Artikelverwaltung"]);

            result.Add(StaticsResourcen.Resourcen["Artikelverwaltung"], "ArtikelverwaltungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Artikelanlage"], "ArtikelanlageControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["ArtikelImport"], "ArtikelimportControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["zentralerArtikelstamm"], "AuswahlArtikelControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Leihgabenverwaltung"], "AuswahlverwaltungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Schaufensterartikel"], "SchaufensterArtikelControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Bilderimport"], "ArtikelbildImportControl", LizenzModule.Standard, true, 0, 0);
            // The settings menu also uses the caption key "NOS", but the duplicate check compares
            // form keys. "NosControl" and "NosEinstellungenControl" differ, so they do not
            // conflict.
            result.Add(StaticsResourcen.Resourcen["NOS"], "NosControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Druckjobs"], "DruckjobsControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Druckauftrag"], "DruckauftragControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Merkmalsbearbeitung"], "MasMerkmalsbearbeitungControl", LizenzModule.Standard, true, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Etikettengroessen"], "EtikettengroessenControl", LizenzModule.Standard, true, 0, 0);
            // These last three entries pass false as the fourth argument, where all earlier ones
            // pass true. The final two arguments are 0 throughout.
            result.Add(StaticsResourcen.Resourcen["Barcode"], "BarcodeControl", LizenzModule.Standard, false, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Shopdaten"], "ShopdatenControl", LizenzModule.Standard, false, 0, 0);
            result.Add(StaticsResourcen.Resourcen["Schuhe24"], "ArtikelEigenschaftenControl", LizenzModule.Standard, false, 0, 0);

            return result;
        }
    }
}
