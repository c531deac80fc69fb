using System;
using System.Collections.Generic;
namespace Implementationen
{
    /// <summary>
    /// Diese Klasse wandelt die im Wizard erstellten Auswertungsvorgänge in SQL-Anweisungen zur Holung der gewünschten Daten.
    /// </summary>
    public class AuswertungsvorgangWandler : IAuswertungsvorgangWandler
    {
        /// <summary>
        /// Ruft die Feldliste ab, die für das Holen der gewünschten Daten benötigt wird.
        /// </summary>
        public string FeldlisteFuerHolen { get; set; }

        /// <summary>
        /// Ruft die Feldliste ab, die für das Erzeugen der Tabelle mit den Ergebnisdaten benötigt wird.
        /// </summary>
        public string FeldlisteFuerCreate { get; set; }

        /// <summary>
        /// Ruft die Feldliste ab, die für den Insert-Select-Befehl benötigt wird.
        /// </summary>
        public string FeldlisteFuerInsert { get; set; }

        /// <summary>
        /// Ruft die Feldliste ab, die für den Insert-Select-Befehl gegen die Ergebnistabelle benötigt wird.
        /// </summary>
        public string FeldlisteFuerErgebnis { get; set; }

        /// <summary>
        /// Setzt die Feldlisten des Wandlers anhand der jeweiligen Vorgänge.
        /// </summary>
        /// <param name="vorgangsliste">Die Liste der Vorgänge im Datenzugriff-Format.</param>
        /// <exception cref="System.ArgumentNullException">Wenn die Liste nicht angegeben wird.</exception>
        public void SetzeFeldlisteDerVorgaenge(IList<ElvoNex.Datenzugriff.IAuswertungsvorgang> vorgangsliste)
        {
            // Fails early on null. An empty list is allowed and leaves all four lists as empty
            // strings.
            if (vorgangsliste == null)
            {
                throw new ArgumentNullException("vorgangsliste");
            }
            // Each list is filtered on its own, so entries at the same index of different lists
            // need not belong to the same vorgang. Order follows vorgangsliste.
            List<string> feldsFuerHolen = new List<string>();
            List<string> feldsFuerCreate = new List<string>();
            List<string> feldsFuerInsert = new List<string>();
            List<string> feldsFuerErgebnis = new List<string>();
            string feld;
            foreach (var vorgang in vorgangsliste)
            {
                feld = vorgang.ErmittleSelectFuerHolenDerDaten();
                // Empty or null parts are skipped, so the joined list never contains empty entries
                // between commas.
                if (!String.IsNullOrEmpty(feld))
                {
                    feldsFuerHolen.Add(feld);
                }
                feld = vorgang.ErmittleCreateStatement();
                if (!String.IsNullOrEmpty(feld))
                {
                    feldsFuerCreate.Add(feld);
                }
                feld = vorgang.ErmittleSelectFuerInsert();
                if (!String.IsNullOrEmpty(feld))
                {
                    feldsFuerInsert.Add(feld);
                }
                feld = vorgang.ErmittleErgebnisspaltenliste();
                if (!String.IsNullOrEmpty(feld))
                {
                    feldsFuerErgebnis.Add(feld);
                }
            }
            // Each call overwrites all four properties; nothing is kept from a previous call.
            this.FeldlisteFuerHolen = String.Join(", ", feldsFuerHolen);
            this.FeldlisteFuerCreate = String.Join(", ", feldsFuerCreate);
            this.FeldlisteFuerInsert = String.Join(", ", feldsFuerInsert);
            this.FeldlisteFuerErgebnis = String.Join(", ", feldsFuerErgebnis);
        }
    }
}
