namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Liefert die Texte der Resourcen über ihren Schlüssel.
    /// </summary>
    public interface IWinWaResourcenManager
    {
        string this[string schluessel] { get; }
    }
}
