// Stand-in for Microsoft SQL Server: dbo.SWR_Alte_Transfers_Loeschen @viMandant deletes the Mandant's transfers
// (dbo.trfs) dated more than one year before today; it returns nothing.
using System;
using System.Data;

namespace SqlServer.StandIn
{
    public static class Transfers
    {
        public static DataTable AlteLoeschen(Prozeduraufruf aufruf)
        {
            aufruf.Ausfuehren("DELETE FROM trfs WHERE trfs_mandant = @p0 AND trfs_datum < @p1", aufruf.Werte[0], DateTime.Now.AddYears(-1));
            return null;
        }
    }
}
