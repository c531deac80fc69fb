namespace GlobaleDefinitionen
{
    /// <summary>
    /// Nummern der Optionen (dbo.opti), die als Ja/Nein abgefragt werden.
    /// </summary>
    public static class OptiBoolKeys
    {
        /// <summary>
        /// Gutscheinnummern bekommen ein 5-stelliges Suffix.
        /// </summary>
        public const int GutscheinenummernErweitern = 5020;
    }
}
