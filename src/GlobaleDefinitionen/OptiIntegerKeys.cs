namespace GlobaleDefinitionen
{
    /// <summary>
    /// Nummern der Optionen (dbo.opti), die als ganze Zahl abgefragt werden.
    /// </summary>
    public static class OptiIntegerKeys
    {
        /// <summary>
        /// Wie viele Tage ein Gutschein ab seinem Gültig-von-Datum gilt, wenn kein Gültig-bis-Datum angegeben ist.
        /// </summary>
        public const int GutscheinTageGueltigkeitWennVonDatumBekannt = 5021;
    }
}
