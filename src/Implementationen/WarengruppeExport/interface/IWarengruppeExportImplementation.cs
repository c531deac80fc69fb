/*
 * Declares an export driven by a list of filter criteria that returns its result as a string.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public interface IWarengruppeExportImplementation
    {
        string Exportiere(ServerParameter serverParameter, List<Filterkriterium> filterParameter);
    }
}
