namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Art einer Adresse (adre_ansart).
    /// </summary>
    public enum AnsprechpartnerArt : short
    {
        Hauptadresse = 1
    }
}
