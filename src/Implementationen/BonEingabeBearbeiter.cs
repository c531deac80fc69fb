/*
 * Splits a dotted receipt search input into four numeric parts, which are stored as properties for
 * the caller to read after ZerlegeEingabe runs.
 */
using System.Globalization;

namespace Implementationen
{
    /// <summary>
    /// Zerlegt die Sucheingabe "&lt;Filiale&gt;.&lt;Kasse&gt;.&lt;Kassenstart&gt;.&lt;Bon&gt;"; ein fehlender oder nicht
    /// numerischer Teil ist 0.
    /// </summary>
    public class BonEingabeBearbeiter : IBonEingabeBearbeiter
    {
        public int Filiale { get; private set; }

        public int Kasse { get; private set; }

        public int Kassenstart { get; private set; }

        public int Bon { get; private set; }

        public void ZerlegeEingabe(string eingabe)
        {
            // eingabe must not be null, because Split is called on it directly; for example,
            // "3.12" gives ["3","12"], which yields Filiale 3, Kasse 12, Kassenstart 0 and Bon 0.
            var teile = eingabe.Split('.');
            Filiale = _Teil(teile, 0);
            Kasse = _Teil(teile, 1);
            Kassenstart = _Teil(teile, 2);
            Bon = _Teil(teile, 3);
        }

        private static int _Teil(string[] teile, int index)
        {
            // An index past the end or text that does not parse gives 0, and NumberStyles.Integer
            // with InvariantCulture accepts surrounding whitespace and a sign, so " -5" becomes
            // -5.
            return teile.Length > index && int.TryParse(teile[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out var wert) ? wert : 0;
        }
    }
}
