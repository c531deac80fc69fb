/*
 * Implements IAusfuehrerVerteilung, an interface with no members, so nothing needs defining here.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerVerteilung : IAusfuehrerVerteilung
    {
    }
}
