/*
 * Contract that expands a two-letter ISO country code into a list of values for the
 * server-parameter context.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ILandIsoMapper
    {
        IList<string> ErstelleWerteListeAus2StellenIso(ServerParameter parameter, string landIso);
    }
}
