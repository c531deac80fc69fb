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
        UND = Und,
        UndFilter = Und,
        FilterTypAnd = Und,
        Operatorbedingung = Und,
        PASST = Und,
        Primaerfilter = Und,
        Filter = Und,
        Gleich = Und,
        Dynamisch = Und,
        Statisch = Und,
        EntitySql = Und,
        ExaktesMatch = Und,
        KeineGHS = Und,
        Normal = Und,
        Server = Und,
        String = Und,
        StringFilter = Und,
        Tabelle = Und,
        Wort = Und,
        Oder,
        ODER = Oder,
        OderFilter = Oder,
        CONTAINS = Oder,
        OderInKlammer
    }
}
