/*
 * Interface without members, implemented by AusfuehrerVerteilung and AusfuehrerVerteilungTransfer.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public interface IAusfuehrerVerteilung
    {
    }
}
