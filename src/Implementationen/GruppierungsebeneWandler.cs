using System;
using System.Collections.Generic;
using System.Linq;
namespace Implementationen
{
    /// <summary>
    /// Diese Klasse wandelt die Auswertungsgruppierungsebenen in SQL-Segmente zur Verwendung in einem Gesamt-SQL-Statement.
    /// </summary>
    public class GruppierungsebeneWandler : IGruppierungsebeneWandler
    {
        /// <summary>
        /// Der Ebenentyp des Limitplans.
        /// </summary>
        private const int _EbenenTypLimitplan = 171;

        /// <summary>
        /// Der Ebenentyp des alten Limitplans.
        /// </summary>
        private const int _EbenenTypLimitplanAlt = 170;

        /// <summary>
        /// Ruft die Liste der Felder-Segmente für ein CREATE-Statement ab.
        /// </summary>
        public string FeldlisteFuerCreate { get; set; }

        /// <summary>
        /// Ruft die Liste der Ergebnis-Spaltensegmente ab.
        /// </summary>
        public string GruppierungsSpaltenFuerErgebnis { get; set; }

        /// <summary>
        /// Ruft die Liste der Select-Spaltensegmente ab.
        /// </summary>
        public string GruppierungsSpaltenFuerSelect { get; set; }

        /// <summary>
        /// Ruft die Liste der Spaltensegmente für den Group-By-Teil eines SQL-Statements ab.
        /// </summary>
        public string GruppierungsSpaltenFuerGroupBy { get; private set; }

        /// <summary>
        /// Ruft die Liste der Spaltensegmente für den Select-Teil ab.
        /// </summary>
        public IList<string> GruppierungsSpaltenFuerSelectListe { get; set; }

        /// <summary>
        /// Ruft die Liste der Spaltensegmente ab, die für die Sonderbehandlung im Group-By-Teil benötigt wird.
        /// </summary>
        public string GruppierungsSpaltenFuerSonderbehandlung { get; set; }

        /// <summary>
        /// Setzt die Gruppieungsspaltensegmente.
        /// </summary>
        /// <param name="gruppierungsebenen">Die Liste der zu verwendenden Gruppierungsebenen.</param>
        /// <exception cref="System.ArgumentNullException">Wenn die Liste nicht angegeben wird.</exception>
        public void SetzeGruppierungsspalten(IList<GlobaleDefinitionen.Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            if (gruppierungsebenen == null)
            {
                throw new ArgumentNullException("gruppierungsebenen");
            }
            List<string> feldsFuerCreate = new List<string>();
            List<string> feldsFuerErgebnisGroupBy = new List<string>();
            List<string> feldsFuerSelect = new List<string>();
            List<string> feldsFuerGroupBy = new List<string>();
            List<string> feldsFuerSonderbehandlung = new List<string>();
            // Computed once for the whole list: if no level has a special-handling column, nothing
            // is collected and GruppierungsSpaltenFuerSonderbehandlung ends up as an empty string.
            bool sindSpaltenFuerSonderbehandlungVorhanden = gruppierungsebenen.Any(ge => !String.IsNullOrEmpty(ge.SpalteSonderbehandlung));
            foreach (var gruppierungsebene in gruppierungsebenen)
            {
                // Limit plan levels (171 and 170) add no CREATE field but still appear in all
                // other segment lists.
                if ((int)gruppierungsebene.EbenenTyp != _EbenenTypLimitplan && (int)gruppierungsebene.EbenenTyp != _EbenenTypLimitplanAlt)
                {
                    feldsFuerCreate.Add(gruppierungsebene.SpaltennameImErgebnis + " " + gruppierungsebene.Spaltentyp);
                }
                if (sindSpaltenFuerSonderbehandlungVorhanden)
                {
                    if (String.IsNullOrEmpty(gruppierungsebene.SpalteSonderbehandlung))
                    {
                        // Without its own special-handling column, a select expression containing
                        // "<<" is left out of the special-handling list.
                        if (!gruppierungsebene.SpaltennameImSelect.Contains("<<"))
                        {
                            feldsFuerSonderbehandlung.Add(gruppierungsebene.SpaltennameImSelect);
                        }
                    }
                    else
                    {
                        feldsFuerSonderbehandlung.Add(gruppierungsebene.SpalteSonderbehandlung);
                    }
                }
                feldsFuerErgebnisGroupBy.Add(gruppierungsebene.SpaltennameImErgebnis);
                feldsFuerGroupBy.Add(gruppierungsebene.SpaltennameImSelect);
                // SpaltennameImSelect must not be null here. An expression already carrying " AS "
                // is used unchanged; the check is case-sensitive, so " as " gets a second alias.
                // Example: "k.name" with result name "Kunde" becomes "k.name AS Kunde".
                if (gruppierungsebene.SpaltennameImSelect.Contains(" AS "))
                {
                    feldsFuerSelect.Add(gruppierungsebene.SpaltennameImSelect);
                }
                else
                {
                    feldsFuerSelect.Add(gruppierungsebene.SpaltennameImSelect + " AS " + gruppierungsebene.SpaltennameImErgebnis);
                }
            }
            // Each segment drops empty entries and duplicates, keeping first occurrences in order,
            // then joins with ", ". Example: ["a", "", "b", "a"] gives "a, b".
            this.FeldlisteFuerCreate = String.Join(", ", feldsFuerCreate.Where(txt => !String.IsNullOrEmpty(txt)).Distinct());
            this.GruppierungsSpaltenFuerErgebnis = String.Join(", ", feldsFuerErgebnisGroupBy.Where(txt => !String.IsNullOrEmpty(txt)).Distinct());
            this.GruppierungsSpaltenFuerSelect = String.Join(", ", feldsFuerSelect.Where(txt => !String.IsNullOrEmpty(txt)).Distinct());
            this.GruppierungsSpaltenFuerGroupBy = String.Join(", ", feldsFuerGroupBy.Where(txt => !String.IsNullOrEmpty(txt)).Distinct());
            this.GruppierungsSpaltenFuerSonderbehandlung = String.Join(", ", feldsFuerSonderbehandlung.Where(txt => !String.IsNullOrEmpty(txt)).Distinct());
            // This list is the unfiltered select list, so it may contain duplicates and can hold
            // more entries than GruppierungsSpaltenFuerSelect shows.
            this.GruppierungsSpaltenFuerSelectListe = feldsFuerSelect;
        }
    }
}
