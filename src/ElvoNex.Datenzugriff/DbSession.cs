using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt eine Funktion auf einer Verbindung in einer Transaktion aus: bestätigt sie, wenn das
    /// <see cref="FehlerObjekt"/> keinen Fehler hat, und verwirft sie sonst oder bei einer Exception.
    /// </summary>
    public class DbSession : IDbSession
    {
        public FehlerObjekt FuehreInTransaktionAus(Func<IDbZugriff, FehlerObjekt> funktion)
        {
            using (var dbZugriff = new DbZugriff(true))
            {
                FehlerObjekt ergebnis;
                try
                {
                    ergebnis = funktion(dbZugriff);
                }
                catch
                {
                    dbZugriff.VerwerfeTransaktion();
                    throw;
                }
                if (ergebnis != null && ergebnis.HatFehler())
                {
                    dbZugriff.VerwerfeTransaktion();
                }
                else
                {
                    dbZugriff.BestaetigeTransaktion();
                }
                return ergebnis;
            }
        }
    }
}
