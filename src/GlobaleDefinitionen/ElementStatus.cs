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
        Initial = Neu,
        NeuAngelegt = Neu,
        ZurAnlageBestimmt = Neu,
        Geaendert,
        Geloescht,
        Entfernt = Geloescht,
        Loeschen = Geloescht,
        Empty
    }
}
