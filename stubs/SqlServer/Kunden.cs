// Stand-in for Microsoft SQL Server: the stored procedures for customers.
// dbo.SWR_Loesche_Kund_unverschluesselt and dbo.SWR_Loesche_Kund (@viMandant, @viKeyKund, @viEditor) mark the
// customer deleted and return one value, true when they marked it; the second is for a database with encrypted
// customer data, which does not exist here, so both do the same work.
// dbo.SWR_Kunden_Umbuchen (@viMandant, @viKeyKundVon, @viKeyKundAn) moves a customer's bookings (loyalty points
// in lkor, the booking journal bkor) to another customer and returns one row with an error text when that one
// does not exist, nothing on success.
using System;
using System.Data;

namespace SqlServer.StandIn
{
    public static class Kunden
    {
        public static DataTable Loeschen(Prozeduraufruf aufruf)
        {
            var geloescht = aufruf.Ausfuehren("UPDATE kund SET kund_deldat = @p3, kund_deleditor = @p2 WHERE kund_mandant = @p0 AND kund_key_kund = @p1 AND kund_deldat IS NULL",
                aufruf.Werte[0], aufruf.Werte[1], aufruf.Werte[2], DateTime.Now) > 0;
            var ergebnis = new DataTable();
            ergebnis.Columns.Add("geloescht", typeof(bool));
            ergebnis.Rows.Add(geloescht);
            return ergebnis;
        }

        public static DataTable Umbuchen(Prozeduraufruf aufruf)
        {
            if (aufruf.Abfrage("SELECT 1 FROM kund WHERE kund_mandant = @p0 AND kund_key_kund = @p1", aufruf.Werte[0], aufruf.Werte[2]).Rows.Count == 0)
            {
                return Prozeduraufruf.Fehler(string.Format("Den Kunden {0} gibt es nicht.", aufruf.Werte[2]));
            }
            foreach (var tabelle in new[] { "lkor", "bkor" })
            {
                aufruf.Ausfuehren($"UPDATE {tabelle} SET {tabelle}_key_kund = @p2 WHERE {tabelle}_mandant = @p0 AND {tabelle}_key_kund = @p1", aufruf.Werte[0], aufruf.Werte[1], aufruf.Werte[2]);
            }
            return null;
        }
    }
}
