/*
 * Builds the master-data menu as one root Menuepunkt that holds leaf entries and nested submenus.
 * Each leaf pairs a caption looked up by key in StaticsResourcen.Resourcen with a control name
 * string. ErstelleMenuepunkte creates the root, adds its own leaf entries and appends what the
 * private helpers return. The class keeps no fields, so each call builds its menus anew and
 * nothing is shared between calls; the sequence of Add calls alone decides where each entry lands.
 */
using GlobaleDefinitionen;
using ElvoNex.Resourcen;

namespace Implementationen.Menue
{
    /// <summary>
    /// Stammdatenmenuepunkte + Erstellung
    /// </summary>
    public static class StammdatenMenuepunkte
    {
        /// <summary>
        /// Entry point for the master-data menu; the order of the Add calls here is the order in
        /// which leaves and submenus are handed to the root, so moving a line changes that
        /// sequence.
        /// </summary>
        public static Menuepunkt ErstelleMenuepunkte()
        {
            var stammdaten = new Menuepunkt(StaticsResourcen.Resourcen["Stammdaten"]);
            // Stammdaten
            stammdaten.Add(StaticsResourcen.Resourcen["Mandant"], "MandantControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Benutzer"], "BenuControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Filialen"], "StFiliControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Furnituren"], "FurnControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Lieferanten"], "StLiefControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Lieferantenabruf"], "LieferantenabrufControl");
            stammdaten.Add(StaticsResourcen.Resourcen["NosEigenschaft"], "NoeiControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Onlineshop"], "ShopEinstellungenControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Personal"], "StPersControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Buchungstexte"], "ButeControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Saison"], "SaisControl");
            // The customer submenu goes in as a complete Menuepunkt through the single-argument
            // Add, right after Saison, rather than at the end with the other submenus.
            stammdaten.Add(_KundenSubMenuepunkt());

            // Einstellungen
            stammdaten.Add(StaticsResourcen.Resourcen["Verteilung"], "VertControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Aktionscode"], "AcodControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Buchungsgruende"], "BugrControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Gutscheinart"], "GutaControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Kreditkarten"], "KrkaControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Reduzierungsgruende"], "ReduControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Versandarten"], "RevaControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Sprache"], "SpraControl");

            // A further group of root-level leaves without its own heading, again added directly
            // rather than as a submenu.
            stammdaten.Add(StaticsResourcen.Resourcen["Bestelleigenschaften"], "BeigControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Jahreszeiten"], "JzkzControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Lieferantenantworten"], "RelaControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Konditionengruppen"], "KondControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Sortimentskennzeichen"], "StkzControl");
            stammdaten.Add(StaticsResourcen.Resourcen["Services"], "ServControl");
            // Laender is the last root-level leaf; every Add after it passes whatever a helper
            // method returns.
            stammdaten.Add(StaticsResourcen.Resourcen["Laender"], "LandIsoControl");

            // These two submenus follow the settings leaves; the online, sustainability and
            // development helpers are appended after them.
            stammdaten.Add(_ArtikeleigenschaftenSubMenuepunkt());
            stammdaten.Add(_KassenInfoterminalSubMenuepunkt());

            stammdaten.Add(_OnlineEigenschaftenSubMenuepunkt());
            stammdaten.Add(_NachhaltigkeitsmerkmaleSubMenuepunkt());
            stammdaten.Add(_EntwicklungSubMenuepunkt());
            return stammdaten;
        }

        static Menuepunkt _EntwicklungSubMenuepunkt()
        {
            return null;
        }

        /// <summary>
        /// Builds the online-property submenu of ten leaves under the "OnlineEigenschaft" caption
        /// key.
        /// </summary>
        static Menuepunkt _OnlineEigenschaftenSubMenuepunkt()
        {
            var subMenuepunkt = new Menuepunkt(StaticsResourcen.Resourcen["OnlineEigenschaft"]);

            subMenuepunkt.Add(StaticsResourcen.Resourcen["Anlass"], "AnlaControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Breite"], "BreiControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["LoseEinlage"], "EinlControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Hoehe"], "HochControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["OnlineFarbe"], "OfarControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["OnlineKategorie"], "OkatControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["OberMaterial"], "OmatControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Tiefe"], "TiefControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["WasserSchutz"], "WassControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Verschluss"], "VersControl");

            return subMenuepunkt;
        }

        /// <summary>
        /// Builds the sustainability submenu of five leaves under the "Nachhaltigkeit" key; a new
        /// instance is created on each call.
        /// </summary>
        static Menuepunkt _NachhaltigkeitsmerkmaleSubMenuepunkt()
        {

            var subMenuepunkt = new Menuepunkt(StaticsResourcen.Resourcen["Nachhaltigkeit"]);

            subMenuepunkt.Add(StaticsResourcen.Resourcen["Produktionsland"], "NaplControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Marke"], "NamaControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Produkt"], "NaprControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Verpackung"], "NaveControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Energie"], "NaenControl");

            return subMenuepunkt;
        }

        /// <summary>
        /// Builds the submenu captioned by the "Kassen" key, holding four leaves.
        /// </summary>
        static Menuepunkt _KassenInfoterminalSubMenuepunkt()
        {
            // The submenu and its first entry both look up "Kassen", so they receive the same
            // caption string; changing that resource changes both.
            var subMenuepunkt = new Menuepunkt(StaticsResourcen.Resourcen["Kassen"]);

            subMenuepunkt.Add(StaticsResourcen.Resourcen["Kassen"], "StKassControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Kassenoptionen"], "StKassOptiControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["FreieZahlungsarten"], "ZaarControl");
            subMenuepunkt.Add(StaticsResourcen.Resourcen["Ausgabekonten"], "AuktControl");

            return subMenuepunkt;
        }

        /// <summary>
        /// Builds the customer submenu of four leaves; ErstelleMenuepunkte adds it among the
        /// root-level leaves, not with the later submenus.
        /// </summary>
        static Menuepunkt _KundenSubMenuepunkt()
        {
            var kundenSubMenuepunkt = new Menuepunkt(StaticsResourcen.Resourcen["Kunden"]);
            kundenSubMenuepunkt.Add(StaticsResourcen.Resourcen["KundenStammdaten"], "KundeStammBasisControl");
            kundenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Kundeneigenschaften"], "KundeneigenschaftenControl");
            kundenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Kundendaten"], "KdatControl");
            kundenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Dublettenbereinigung"], "KundendublettenControl");

            return kundenSubMenuepunkt;
        }

        /// <summary>
        /// Builds the article-property submenu of thirteen leaves; the keys run alphabetically from
        /// Absatz to Weite, with Risiko and Warengruppen appended after.
        /// </summary>
        static Menuepunkt _ArtikeleigenschaftenSubMenuepunkt()
        {
            var artikeleigenschaftenSubMenuepunkt = new Menuepunkt(StaticsResourcen.Resourcen["Artikeleigenschaften"]);

            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Absatz"], "AbsaControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Branche"], "BranControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Erlebnis"], "ErleControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Farbe"], "FarbControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Form"], "FormControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Futter"], "FuttControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Handelsmarke"], "TrmkControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Lagerplatz"], "LageControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Material"], "MatrControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Sohle"], "SohlControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Weite"], "WeitControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Risiko"], "RisiControl");
            artikeleigenschaftenSubMenuepunkt.Add(StaticsResourcen.Resourcen["Warengruppen"], "WgruControl");

            return artikeleigenschaftenSubMenuepunkt;
        }
    }
}
