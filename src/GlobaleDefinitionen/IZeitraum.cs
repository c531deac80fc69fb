using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Zeitraum einer Auswertung, von und bis einschließlich.
    /// </summary>
    public interface IZeitraum
    {
        DateTime Von { get; }

        DateTime Bis { get; }
    }
}
