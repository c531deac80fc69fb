namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Setzt die Preislage aller Auswertungsdaten einer Artikelfarbe neu.
    /// </summary>
    public interface IBuchungSwrPreislagenAktualisieren : IBuchung
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
    }
}
