namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Die Texte aus Resourcen.resx für alle, die keine Sprache wählen.
    /// </summary>
    public static class StaticsResourcen
    {
        public static WinWaResourcenManager Resourcen { get; } = new WinWaResourcenManager();
    }
}
