namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Element, das eine Tabellenzeile abbildet.
    /// </summary>
    public interface IAbbildung
    {
        ElementStatus Status { get; set; }
    }
}
