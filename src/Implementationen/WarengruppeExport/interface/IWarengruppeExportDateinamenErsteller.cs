/*
 * Contract that produces a file name for the product group export from server parameters.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IWarengruppeExportDateinamenErsteller
    {
        string Erstelle(ServerParameter parameter);
    }
}
