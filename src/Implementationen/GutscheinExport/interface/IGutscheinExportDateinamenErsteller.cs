/*
 * Contract that produces a file name for the voucher export from server parameters.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IGutscheinExportDateinamenErsteller
    {
        string Erstelle(ServerParameter parameter);
    }
}
