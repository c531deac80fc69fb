/*
 * Contract that turns StPersSuchParameter input into a list of filter criteria for the
 * server-parameter context.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IStPersSucheFilterErsteller
    {
        IList<Filterkriterium> ErstelleFilterAus(ServerParameter serverParameter, StPersSuchParameter stPersSuchParameter);
    }
}
