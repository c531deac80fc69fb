namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Art der Mehrwertsteuer; ihre Zahl ist der Schlüssel des Mehrwertsteuerkennzeichens (mwkz_key_mwkz).
    /// </summary>
    public enum MwstTyp : short
    {
        Voll = 1,
        Ermaessigt = 2
    }
}
