/*
 * Contract that turns StKundSuche input into a list of filter criteria for the server-parameter
 * context.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IStKundSucheFilterErsteller
    {
        IList<Filterkriterium> ErstelleFilterAus(
            ServerParameter parameter,
            StKundSuche stKundSuche);
    }
}
