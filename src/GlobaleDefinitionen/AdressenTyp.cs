namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wem eine Adresse (adre_typ) oder Bankverbindung (bank_typ) gehört.
    /// </summary>
    public enum AdressenTyp
    {
        KundenAdresseTyp = 2
    }
}
