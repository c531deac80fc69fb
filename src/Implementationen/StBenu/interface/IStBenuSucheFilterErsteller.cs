/*
 * Contract that turns StBenuSuche input into a list of filter criteria for the server-parameter
 * context.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IStBenuSucheFilterErsteller
    {
        IList<Filterkriterium> ErstelleFilterAus(
            ServerParameter serverParameter,
            StBenuSuche stBenuSuche);
    }
}
