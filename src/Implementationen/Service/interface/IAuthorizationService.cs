/*
 * Contract that checks whether the current context holds a given system permission key.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IAuthorizationService
    {
        bool HatSystemberechtigung(ServerParameter serverParameter, string sybekeyberechtigung);
    }
}
