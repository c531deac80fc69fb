using System;

namespace Implementationen.Datenzugriff
{
    /// <summary>
    /// Eine neue Guid als Text aus 32 Hexziffern (für Namen von Ergebnistabellen).
    /// </summary>
    public class GuidErzeuger : IGuidErzeuger
    {
        public string ErzeugeGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
