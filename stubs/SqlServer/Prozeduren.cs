// Stand-in for Microsoft SQL Server: the stored procedures that the project calls (EXEC dbo.<name> or
// CommandType.StoredProcedure), each a C# function that does its work on the same database and returns
// its result set (null for none).
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlServer.StandIn
{
    public static class Prozeduren
    {
        public static readonly Dictionary<string, Func<Prozeduraufruf, DataTable>> Alle =
            new Dictionary<string, Func<Prozeduraufruf, DataTable>>(StringComparer.OrdinalIgnoreCase)
            {
                { "Check_Farbhierarchie", Hierarchie.Farben },
                { "SWR_Alte_Transfers_Loeschen", Transfers.AlteLoeschen },
                { "SWR_Check_Wgruhierarchie", Hierarchie.Warengruppen },
                { "SWR_Kunden_Umbuchen", Kunden.Umbuchen },
                { "SWR_Loesche_Kund", Kunden.Loeschen },
                { "SWR_Loesche_Kund_unverschluesselt", Kunden.Loeschen },
                { "SWR_Preislagen_Aktualisieren", Auswertungsdaten.PreislagenAktualisieren },
                { "Update_Bkor_Auswertungsdaten", Auswertungsdaten.AuswertungsdatenAktualisieren }
            };
    }
}
