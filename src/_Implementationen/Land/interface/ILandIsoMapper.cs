using System.Collections.Generic;

namespace Implementationen
{
    public interface ILandIsoMapper
    {
        IList<string> ErstelleWerteListeAus2StellenIso(string landIso);
    }
}
