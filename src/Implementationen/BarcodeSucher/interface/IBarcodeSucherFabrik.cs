/*
 * Factory contract that produces a list of IBarcodeSucher instances.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IBarcodeSucherFabrik
    {
        IList<IBarcodeSucher> ErzeugeListe();
    }
}
