/*
 * Contract that builds a ServerParameter object from a domain login string.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IServerParameterErsteller
    {
        ServerParameter Erstelle(string domainLogin);
    }
}
