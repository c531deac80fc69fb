using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltendefinitionen der Artikelliste, die die Bilderliste auf Wunsch dazunimmt.
    /// </summary>
    public class ARTDefinitionen : Dictionary<int, ListenDefinition>
    {
    }
}
