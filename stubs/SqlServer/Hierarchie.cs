// Stand-in for Microsoft SQL Server: the stored procedures that check a code hierarchy, each called with
// @viMandant, @viBezeichnung: dbo.Check_Farbhierarchie (colours; a colour's parent is its code without the last
// character) and dbo.SWR_Check_Wgruhierarchie (goods groups; each shorter beginning of the code must be a group).
// Each returns one row per code of the Mandant with a missing parent, its message naming @viBezeichnung, the
// code and the first missing parent. They write nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SqlServer.StandIn
{
    public static class Hierarchie
    {
        public static DataTable Farben(Prozeduraufruf aufruf)
        {
            return Pruefe(aufruf, "farb", "farb_farbe", farbe => new[] { farbe.Length - 1 });
        }

        public static DataTable Warengruppen(Prozeduraufruf aufruf)
        {
            return Pruefe(aufruf, "wgru", "wgru_warengrp", warengruppe => Enumerable.Range(1, warengruppe.Length - 1));
        }

        /// <summary>
        /// Checks the codes of the Mandant in the column; <paramref name="laengen"/> gives the lengths of a code's parents.
        /// </summary>
        private static DataTable Pruefe(Prozeduraufruf aufruf, string tabelle, string spalte, Func<string, IEnumerable<int>> laengen)
        {
            var kennzeichen = aufruf.Abfrage($"SELECT RTRIM({spalte}) AS kennzeichen FROM {tabelle} WHERE {tabelle}_mandant = @p0 ORDER BY {spalte}", aufruf.Werte[0])
                .Rows.Cast<DataRow>().Select(x => (string)x["kennzeichen"]).ToList();
            var fehler = Prozeduraufruf.Fehler();
            foreach (var eines in kennzeichen)
            {
                var fehlendes = laengen(eines).Where(x => x > 0).Select(x => eines.Substring(0, x)).FirstOrDefault(x => !kennzeichen.Contains(x));
                if (fehlendes != null)
                {
                    fehler.Rows.Add(string.Format("{0} {1}: die übergeordnete {0} {2} gibt es nicht.", aufruf.Werte[1], eines, fehlendes));
                }
            }
            return fehler;
        }
    }
}
