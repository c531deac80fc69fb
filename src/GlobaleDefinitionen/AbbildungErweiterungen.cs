using System.Linq;

namespace GlobaleDefinitionen
{
    public static class AbbildungErweiterungen
    {
        /// <summary>
        /// Setzt die Textfelder, die null sind, auf den Leerstring, damit Spalten mit NOT NULL sie aufnehmen.
        /// </summary>
        public static void SetzeNotNullFelderAufLeerstringWennSieNullSind(this IAbbildung element)
        {
            foreach (var feld in element.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite && x.GetValue(element) == null))
            {
                feld.SetValue(element, string.Empty);
            }
        }
    }
}
