namespace GlobaleDefinitionen
{
    public enum FehlerNummer
    {
        Unbestimmt,
        DatenbankFehler
    }
}
