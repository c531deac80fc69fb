/*
 * Season contract that combines ISaisService with IImplementation for Sais. It adds lookups for
 * the standard and Altware seasons, both together, and a current list for a byte season value.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISaisImplementation : ISaisService, IImplementation<Sais>
    {
        IList<Sais> ErmittleSaisonsStandardUndAltware(ServerParameter serverParameter);
        Sais ErmittleSaisonAltware(ServerParameter serverParameter);
        Sais ErmittleSaisonStandardware(ServerParameter serverParameter);

        IList<Sais> ErmittleAktuelleListeFuer(
            ServerParameter serverParameter,
            byte saison);
    }
}
