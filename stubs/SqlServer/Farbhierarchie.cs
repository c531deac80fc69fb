// Stand-in for Microsoft SQL Server: the stored procedure dbo.Check_Farbhierarchie @viMandant, @viBezeichnung.
// A colour's parent is its code without the last character; the procedure returns one row per colour of the
// Mandant with two or more characters whose parent is not a colour, its message naming @viBezeichnung, the
// code and the missing parent. It writes nothing.
using System.Data;
using System.Linq;

namespace SqlServer.StandIn
{
    public static class Farbhierarchie
    {
        public static DataTable Pruefe(Prozeduraufruf aufruf)
        {
            var farben = aufruf.Abfrage("SELECT RTRIM(farb_farbe) AS farbe FROM farb WHERE farb_mandant = @p0 ORDER BY farb_farbe", aufruf.Werte[0])
                .Rows.Cast<DataRow>().Select(x => (string)x["farbe"]).ToList();
            var fehler = new DataTable();
            fehler.Columns.Add("fehler", typeof(string));
            foreach (var farbe in farben.Where(x => x.Length >= 2))
            {
                var uebergeordnete = farbe.Substring(0, farbe.Length - 1);
                if (!farben.Contains(uebergeordnete))
                {
                    fehler.Rows.Add(string.Format("{0} {1}: die übergeordnete {0} {2} gibt es nicht.", aufruf.Werte[1], farbe, uebergeordnete));
                }
            }
            return fehler;
        }
    }
}
