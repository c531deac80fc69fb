/*
 * Interface without members, implemented by AusfuehrerFilialverschiebung and
 * AusfuehrerTransferausgang.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public interface IAusfuehrerFilialverschiebung
    {
    }
}
