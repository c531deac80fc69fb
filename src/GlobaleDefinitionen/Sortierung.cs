namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Schlüssel, nach denen der Benutzer eine Liste sortiert.
    /// </summary>
    public enum Sortierung : byte
    {
        Nummer = 1,
        Bezeichnung,
        Menge,
        Wert,
        UmsatzMenge,
        Umsatz,
        Rohertrag,
        RohertragProzent
    }
}
