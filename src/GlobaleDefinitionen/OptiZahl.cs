namespace GlobaleDefinitionen
{
    /// <summary>
    /// Nummern der Optionen (dbo.opti), die als Zahl abgefragt werden.
    /// </summary>
    public static class OptiZahl
    {
        /// <summary>
        /// Die Kundendaten der Datenbank sind verschlüsselt ("1").
        /// </summary>
        public const int SpKryDBenc = 5010;
    }
}
