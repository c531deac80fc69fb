/*
 * Hands out a new DbSession on each call; the sessions share no fields.
 */
namespace ElvoNex.Datenzugriff
{
    public class DbSessionFactory : IDbSessionFactory
    {
        public IDbSession CreateSession()
        {
            return new DbSession();
        }
    }
}
