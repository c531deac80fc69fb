/*
 * Declares AusfuehrerDispoMinus with no base type, interface or members of its own.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerDispoMinus
    {
    }
}
