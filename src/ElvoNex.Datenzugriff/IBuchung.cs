using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Buchung, die ein Bucher mit einer Stored Procedure auf der Datenbank des Kunden ausführt.
    /// </summary>
    public interface IBuchung
    {
        ServerParameter Parameter { get; set; }
    }
}
