namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Gruppierungsebene einer Auswertung mit ihren Spalten: die in der Ergebnistabelle, ihr Ausdruck über dbo.bkor,
    /// ihr Typ im CREATE und Kennzeichen und Bezeichnung aus der Stammtabelle, die beim Lesen gejoint wird.
    /// </summary>
    public class Auswertungsgruppierungsebene
    {
        public GruppierungsebeneTyp EbenenTyp { get; set; }

        public string Bezeichnung { get; set; }

        public string SpaltennameImErgebnis { get; set; }

        /// <summary>
        /// Die Spalte, nach der sich der Join beim Lesen richtet, wenn sie nicht die <see cref="SpaltennameImErgebnis"/> ist.
        /// </summary>
        public string SpaltennameFuerFeldZuordnung { get; set; }

        public string SpaltennameImSelect { get; set; }

        public string Spaltentyp { get; set; }

        public string SpaltennameFuerKennzeichen { get; set; }

        public string SpaltennameFuerBezeichnung { get; set; }

        /// <summary>
        /// Der Ausdruck, nach dem statt <see cref="SpaltennameImSelect"/> gruppiert wird (Monats- und Jahresfrequenz).
        /// </summary>
        public string SpalteSonderbehandlung { get; set; }

        /// <summary>
        /// Die Ebene wird beim Füllen der Ergebnistabelle nicht gesetzt.
        /// </summary>
        public bool NichtFuerAnzeige { get; set; }
    }
}
