namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Spaltenliste eines Auswertungsvorgangs.
    /// </summary>
    public enum SpaltenlistenTyp
    {
        Limit,
        Filiale
    }
}
