using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Schreibt die Artikeldaten einer Artikelfarbe in ihre Auswertungsdaten ab einem Buchungsdatum.
    /// </summary>
    public interface IBuchungUpdateBkorAuswertungsdaten : IBuchung
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        DateTime AbDatum { get; set; }
    }
}
