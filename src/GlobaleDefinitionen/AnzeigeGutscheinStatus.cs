namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Status, nach dem der Client Gutscheine sucht: die gespeicherten Nummern des <see cref="GutscheinStatus"/>
    /// und Abgelaufen, den kein Gutschein gespeichert hat.
    /// </summary>
    public enum AnzeigeGutscheinStatus : byte
    {
        AusgestelltVerkauft = GutscheinStatus.Verkauft,
        Verwendet = GutscheinStatus.Verwendet,
        Gesperrt = GutscheinStatus.Gesperrt,
        Abgelaufen = 9
    }
}
