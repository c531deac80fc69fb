using System;

namespace ElvoNex.Tools
{
    /// <summary>
    /// Das aktuelle Datum, wie es der <see cref="DatumsBereitsteller"/> liefert.
    /// </summary>
    public static class DatumsHelper
    {
        public static DateTime Jetzt()
        {
            return DatumsBereitsteller.Jetzt();
        }
    }
}
