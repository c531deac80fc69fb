/*
 * Factory contract whose only method, CreateSession, returns an IDbSession.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IDbSessionFactory
    {
        IDbSession CreateSession();
    }
}
