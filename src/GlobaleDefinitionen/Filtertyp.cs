namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie ein <see cref="Filterkriterium"/> an das vorige angehängt wird: mit UND oder mit ODER.
    /// Ein Kriterium mit <see cref="Filterkriterium.FilterListe"/> steht als geklammerte Unterliste.
    /// </summary>
    public enum Filtertyp
    {
        Und,
        Standard = Und,
        Element = Und,
        Fensterflex = Und,
        Oder,
        OderInKlammer
    }
}
