/*
 * Contract that returns the ArtikelSuche results matching a search text in the server-parameter
 * context.
 */
using System.Collections.Generic;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IBarcodeSucheService
    {
        IList<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchtext);
    }
}
