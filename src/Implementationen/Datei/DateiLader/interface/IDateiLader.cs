/*
 * Contract that loads a named file as a byte array within the server-parameter context.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IDateiLader
    {
        byte[] LadeDatei(ServerParameter parameter, string dateiName);
    }
}
