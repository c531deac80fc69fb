using System;

namespace ElvoNex
{
    /// <summary>
    /// Liefert das aktuelle Datum für Bearbeitungsdaten.
    /// </summary>
    public static class DatumsBereitsteller
    {
        public static Func<DateTime> Jetzt = () => DateTime.Now;
    }
}
