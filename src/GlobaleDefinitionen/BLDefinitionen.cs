using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltendefinitionen der Bilderliste nach ihrem Schlüssel.
    /// </summary>
    public class BLDefinitionen : Dictionary<int, ListenDefinition>
    {
    }
}
