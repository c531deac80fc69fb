/*
 * Implements IAusfuehrerFilialverschiebung, which declares no members, so the class body has
 * nothing to define.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerFilialverschiebung : IAusfuehrerFilialverschiebung
    {
    }
}
