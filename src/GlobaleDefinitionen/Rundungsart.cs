namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie Verkaufspreise gerundet werden (Option 351).
    /// </summary>
    public enum Rundungsart
    {
        KeineNachKommaStelle = 0,
        EinsNachKommaStelle = 1,
        ZweiNachKommaStellen = 2
    }
}
