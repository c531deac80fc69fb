/*
 * Maps each Tasks value to the executor that handles it. It picks one of eleven sub-factories from
 * Fabriken and asks it to build an ITaskAusfuehrer for that same value, so the sub-factory, not
 * this class, decides the concrete type. The switch covers 58 values, and any other value falls to
 * the default branch and throws. A new task kind therefore needs a case here before TaskAusfuehrer
 * can run it; until then TaskImplementation only logs the exception for that task and moves on.
 * The grouping follows the switch, not the names, and several tasks land in a factory their name
 * would not suggest.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Holds no fields, so ErzeugeAusfuehrerFuer depends only on its argument and on what Fabriken
    /// returns.
    /// </summary>
    public class TaskAusfuehrerFabrik : ITaskAusfuehrerFabrik
    {
        public ITaskAusfuehrer ErzeugeAusfuehrerFuer(Tasks task)
        {
            // Every case either assigns this or throws, which the compiler checks before the
            // return.
            ITaskAusfuehrer ausfuehrer;

            switch (task)
            {
                // The EDI factory serves 11 values in all: these two plus EDIExport, Inkasso,
                // LexwareExport, EBayDatenabruf, ImportUmsatzsteuer, ImportTabelle200,
                // LoeschenArtikel, Altersverteilung and VerkaufspreiseKundengruppen. The same task
                // value is passed on to Erzeuge, so the factory tells these cases apart.
                case Tasks.EDIANorders:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EDIRechnungsanstoss:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // The web-service factory handles 15 values, the largest group. They are the cases
                // from here through Kundenanlage, plus LexwareUpdate, ExportAbverkaeufer,
                // ImportUnverbindlichePreisempfehlung, ImportSchluessel, both Kennzeichen imports,
                // DHLAnbindungWebservice, OciImportNacht and TyreDataAbruf.
                case Tasks.Webservice:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.TrustedShopsExport:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.TrustedShopsKundenzahl:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportFahrzeuge:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.KundenimportUpdate:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Kundenanlage:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // Umsatzexport has its own factory, while ExportUmsatz further down goes to
                // ExportFabrik, so the two values are not routed alike.
                case Tasks.Umsatzexport:
                    ausfuehrer = Fabriken.UmsatzExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // Four customer-import values share KundenimportFabrik: KundenimportWindows here,
                // plus KundenimportTelefonmarketing, KundenimportLoeschen and
                // KundenimportAbgleich. KundenimportUpdate is not among them and goes to the
                // web-service factory.
                case Tasks.KundenimportWindows:
                    ausfuehrer = Fabriken.KundenimportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // SalesMonitor is the only value built by SalesMonitorFabrik.
                case Tasks.SalesMonitor:
                    ausfuehrer = Fabriken.SalesMonitorFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // LexwareUpdate goes to the web-service factory while LexwareExport goes to the
                // EDI factory, so the two Lexware tasks are built by different factories.
                case Tasks.LexwareUpdate:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportAbverkaeufer:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportUnverbindlichePreisempfehlung:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportSchluessel:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // KatalogabrufFabrik handles six values: Katalogabruf, Kennzeichenrechner,
                // Reifentablet, ReifentabletServer, DHLStammdaten and KatalogabrufNacht.
                case Tasks.Katalogabruf:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // Artikelverwaltung and Artikelimport are the two values for
                // ArtikelverwaltungFabrik.
                case Tasks.Artikelverwaltung:
                    ausfuehrer = Fabriken.ArtikelverwaltungFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // ImportKennzeichen and ImportKennzeichenrechnerSchweiz use the web-service
                // factory, whereas Kennzeichenrechner uses the catalogue factory.
                case Tasks.ImportKennzeichen:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportKennzeichenrechnerSchweiz:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EDIExport:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Inkasso:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // OnlineShopsFabrik covers nine values: the three Amazon tasks,
                // EBayUpdateArchivieren, EBayUpdateArtikelpreiseRetoure, the three EBayDyn tasks
                // and ImportSchemaverweise.
                case Tasks.AmazonDatenabruf:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.AmazonExport:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.AmazonDatenabrufBewertungen:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.LexwareExport:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // EBayDatenabruf is the one eBay value built by the EDI factory rather than
                // OnlineShopsFabrik.
                case Tasks.EBayDatenabruf:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // DHLAnbindungWebservice uses the web-service factory, while DHLStammdaten below
                // uses the catalogue factory.
                case Tasks.DHLAnbindungWebservice:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportUmsatzsteuer:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportTabelle200:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EBayUpdateArchivieren:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EBayUpdateArtikelpreiseRetoure:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.OciImportNacht:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Artikelimport:
                    ausfuehrer = Fabriken.ArtikelverwaltungFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // ExportFabrik covers seven values: ExportRechnungen, ExportArtikel,
                // ExportPreisliste, ExportKundenstamm, ExportUmsatz, ExportJournal and
                // ExportAbrechnung.
                case Tasks.ExportRechnungen:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.KundenimportTelefonmarketing:
                    ausfuehrer = Fabriken.KundenimportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportArtikel:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportPreisliste:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportKundenstamm:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.KundenimportLoeschen:
                    ausfuehrer = Fabriken.KundenimportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Kennzeichenrechner:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.KundenimportAbgleich:
                    ausfuehrer = Fabriken.KundenimportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportUmsatz:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // ImportFilterkatalog is the only value for ImportFabrik, and
                // AlteTransfersLoeschen below is the only one for its own factory.
                case Tasks.ImportFilterkatalog:
                    ausfuehrer = Fabriken.ImportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.AlteTransfersLoeschen:
                    ausfuehrer = Fabriken.AlteTransfersLoeschenFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EBayDynArtikelExport:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EBayDynArtikelBeschreibung:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.EBayDynArtikelExportReifen:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportJournal:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ImportSchemaverweise:
                    ausfuehrer = Fabriken.OnlineShopsFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.TyreDataAbruf:
                    ausfuehrer = Fabriken.WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Reifentablet:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ReifentabletServer:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.DHLStammdaten:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.KatalogabrufNacht:
                    ausfuehrer = Fabriken.KatalogabrufFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.LoeschenArtikel:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.Altersverteilung:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.VerkaufspreiseKundengruppen:
                    ausfuehrer = Fabriken.EdiFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                case Tasks.ExportAbrechnung:
                    ausfuehrer = Fabriken.ExportFabrik().Erzeuge<ITaskAusfuehrer>(task);
                    break;
                // This branch catches any named Tasks member without a case. It also catches any
                // integer without a named member, because TaskAusfuehrer casts task_vorgang
                // straight to Tasks. The string goes in as the parameter name: for 999 it reads
                // "task 999", and for a named member without a case it holds that member's name.
                default:
                    throw new System.ArgumentOutOfRangeException("task " + task);
            }
            // Returned exactly as the sub-factory produced it, with no null check here.
            return ausfuehrer;
        }
    }
}
