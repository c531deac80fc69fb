namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Gruppierkriterien der KER; ein Kriterium gruppiert nach der Gruppierungsebene seines Namens (siehe KerGruppierDictionary).
    /// </summary>
    public enum KerGruppierkriterienEnum
    {
        NichtBelegt,
        Artikel,
        Saison,
        Monat,
        Jahr,
        MonatFrequenz,
        JahrFrequenz
    }
}
