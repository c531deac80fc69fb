namespace GlobaleDefinitionen
{
    /// <summary>
    /// Sagt dem Mapper, was beim Speichern mit einem Element geschieht.
    /// </summary>
    public enum ElementStatus
    {
        Original,
        Neu,
        Hinzugefuegt = Neu,
        Geaendert,
        Geloescht
    }
}
