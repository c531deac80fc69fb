/*
 * Contract that produces a file name for the voucher history export from server parameters.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IGutscheinHistorieExportDateinamenErsteller
    {
        string Erstelle(ServerParameter parameter);
    }
}
