namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ob Einkaufs- oder Verkaufswerte netto oder brutto gelten; Unbekannt nimmt die Einstellung des Mandanten.
    /// </summary>
    public enum BruttoNettoEnum
    {
        Unbekannt,
        Netto,
        Brutto
    }
}
