/*
 * Like AusfuehrerFilialverschiebung, implements the member-less IAusfuehrerFilialverschiebung with
 * an empty body.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerTransferausgang : IAusfuehrerFilialverschiebung
    {
    }
}
