using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen.Eigenschaftsaenderung
{
    /// <summary>
    /// Nach einer Preisänderung: die Preislage der Auswertungsdaten einer Artikelfarbe.
    /// </summary>
    public class BuchungPreislagenKorrektur : IBuchungSwrPreislagenAktualisieren
    {
        public ServerParameter Parameter { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
    }
}
