namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Stufen der Fedas-Hierarchie.
    /// </summary>
    public enum FedasHierarchie : byte
    {
        Kategorie = 1,
        Erlebnisbereich,
        Hauptgruppe,
        Untergruppe
    }
}
