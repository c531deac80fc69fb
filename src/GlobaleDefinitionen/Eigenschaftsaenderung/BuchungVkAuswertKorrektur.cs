using System;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen.Eigenschaftsaenderung
{
    /// <summary>
    /// Nach einer Artikeländerung: die Artikeldaten der Auswertungsdaten einer Artikelfarbe ab einem Datum.
    /// </summary>
    public class BuchungVkAuswertKorrektur : IBuchungUpdateBkorAuswertungsdaten
    {
        public ServerParameter Parameter { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public DateTime AbDatum { get; set; }
    }
}
