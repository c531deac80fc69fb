namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Gruppierungen, nach denen der Benutzer eine Liste gliedert.
    /// </summary>
    public enum Gruppierung : byte
    {
        Warengruppe = 1,
        Farbe,
        FedasHierarchie,
        Filiale,
        Hersteller,
        Saison,
        Artikelnummer,
        Handelsmarke,
        Absatz,
        Branche,
        Erlebnisklasse,
        Form,
        Futter,
        Material,
        Risikoklasse,
        Preisklasse,
        Sohle,
        Weite,
        Tag,
        Lagerplatz,
        Disposaison
    }
}
