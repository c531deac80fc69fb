/*
 * Second implementer of the member-less IAusfuehrerVerteilung, beside AusfuehrerVerteilung; its
 * body is empty.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerVerteilungTransfer : IAusfuehrerVerteilung
    {
    }
}
