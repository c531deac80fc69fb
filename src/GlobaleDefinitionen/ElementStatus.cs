namespace GlobaleDefinitionen
{
    /// <summary>
    /// Sagt dem Mapper, was beim Speichern mit einem Element geschieht.
    /// </summary>
    public enum ElementStatus
    {
        Initial,
        Neu,
        Geaendert,
        Geloescht
    }
}
