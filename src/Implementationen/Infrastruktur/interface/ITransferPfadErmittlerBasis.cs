/*
 * Contract that determines the transfer path for the context in the server parameters.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ITransferPfadErmittlerBasis
    {
        string ErmittleTransferPfad(ServerParameter parameter);
    }
}
