/*
 * Contract that runs the voucher history export under the given filter criteria and returns a
 * string result.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IGutscheinHistorieExportImplementation
    {
        string Exportiere(ServerParameter serverParameter, List<Filterkriterium> filterParameter);
    }
}
