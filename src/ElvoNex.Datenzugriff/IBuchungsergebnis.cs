using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Das Ergebnis einer Stored Procedure: die Fehler, die sie gemeldet hat.
    /// </summary>
    public interface IBuchungsergebnis
    {
        FehlerObjekt Buchungsfehler { get; set; }
    }
}
