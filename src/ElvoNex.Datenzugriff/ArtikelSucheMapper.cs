/*
 * Article search built on ArtikelSucheMapperBasis. Most searches call the inherited Suche with a
 * column name, the search text prepared for that column and an optional supplier, with
 * maximaleAnzahlTreffer as the cap. The overloads without a supplier pass null. The article-number
 * search builds its own LIKE criteria and can also require a merchandise group, while the Selviro
 * lookup ANDs the supplier key with each number it is given.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht Artikel nach Artikelnummer, Bestellnummer (agru_lianr), Modell (agru_libez), Ident, Bemerkung und Selviro-Nummer:
    /// die Spalte beginnt mit dem Suchtext; mit Lieferant nur seine Artikel.
    /// </summary>
    public class ArtikelSucheMapper : ArtikelSucheMapperBasis<ArtikelSuche>, IArtikelSucheMapper
    {
        public override ObservableCollection<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            // A null filter means no merchandise-group condition is added.
            return HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer, null);
        }

        /// <summary>
        /// Die Artikel, deren Nummer mit dem Suchtext beginnt; ein Filter, wenn er nicht leer ist, ist die Warengruppe der Artikel.
        /// </summary>
        public ObservableCollection<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, string filter)
        {
            // agru_anr is matched with LIKE against the text as prepared by
            // PasseAnFuerBeginnendeSuche.
            var kriterien = Filterkriterium.FilterkriterienFuer<ArtikelSuche>(Filtertyp.Und, Operator.Like, x => x.agru_anr, suchText.PasseAnFuerBeginnendeSuche());
            // A blank or whitespace-only filter adds nothing; otherwise the trimmed value must
            // equal agru_warengrp exactly.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "agru_warengrp", filter.Trim()));
            }
            // No extra join text is passed, only the hit limit.
            return HoleAlleFuerFilter(parameter, kriterien, string.Empty, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die Artikel des Lieferanten mit genau dieser Nummer.
        /// </summary>
        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummerUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            // Unlike the other column searches, this text goes through ErsetzeSuchplatzhalter
            // instead of the prefix preparation.
            return Suche(parameter, "agru_anr", suchText.ErsetzeSuchplatzhalter(), lieferant, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            // With lieferant null, Suche searches across all suppliers.
            return HoleSuchergebnisViaModellUndLieferant(parameter, suchText, null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModellUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            // agru_libez holds the model, as the class summary notes.
            return Suche(parameter, "agru_libez", suchText.PasseAnFuerBeginnendeSuche(), lieferant, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return HoleSuchergebnisViaIdentUndLieferant(parameter, suchText, null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdentUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            return Suche(parameter, "agru_ident", suchText.PasseAnFuerBeginnendeSuche(), lieferant, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return HoleSuchergebnisViaBemerkungUndLieferant(parameter, suchText, null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkungUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            return Suche(parameter, "agru_bemerkung", suchText.PasseAnFuerBeginnendeSuche(), lieferant, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnr(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            return HoleSuchergebnisViaSelviroAnrUndLieferant(parameter, suchText, null, maximaleAnzahlTreffer);
        }

        public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnrUndLieferant(ServerParameter parameter, string suchText, string lieferant, int maximaleAnzahlTreffer)
        {
            // Here agru_selviro_anr is prepared for a prefix search, while
            // HoleSuchergebnisFuerSelviro only replaces placeholders in it.
            return Suche(parameter, "agru_selviro_anr", suchText.PasseAnFuerBeginnendeSuche(), lieferant, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die Artikel des Lieferanten mit genau diesen Nummern (eine leere zählt nicht); ohne Höchstzahl alle.
        /// </summary>
        public ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerSelviro(ServerParameter parameter, string anr, string selviroAnr, string herstellerAnr, int keyLief, int? maximaleAnzahlTreffer)
        {
            // The supplier condition is always present. Example: anr "A1", an empty selviroAnr and
            // herstellerAnr "H9" give supplier AND agru_anr LIKE AND agru_hersteller_anr LIKE.
            var kriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "agru_key_lief", keyLief);
            foreach (var nummer in new[] { new { Spalte = "agru_anr", Wert = anr }, new { Spalte = "agru_selviro_anr", Wert = selviroAnr }, new { Spalte = "agru_hersteller_anr", Wert = herstellerAnr } })
            {
                // When all three numbers are empty, every article of the supplier matches.
                if (!string.IsNullOrEmpty(nummer.Wert))
                {
                    kriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, nummer.Spalte, nummer.Wert.ErsetzeSuchplatzhalter()));
                }
            }
            // A null maximum is passed on as 0.
            return HoleAlleFuerFilter(parameter, kriterien, string.Empty, maximaleAnzahlTreffer ?? 0);
        }
    }
}
