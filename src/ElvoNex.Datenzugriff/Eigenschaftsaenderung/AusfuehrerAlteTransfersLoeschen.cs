using System.Collections.Generic;

namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    /// <summary>
    /// dbo.SWR_Alte_Transfers_Loeschen löscht die Transfers des Mandanten, die älter als ein Jahr sind; sie braucht nur den Mandanten.
    /// </summary>
    public class AusfuehrerAlteTransfersLoeschen : SpAusfuehrerBasis<IBuchungsparameter, Buchungsergebnis>
    {
        protected override string Prozedur => "SWR_Alte_Transfers_Loeschen";

        protected override Dictionary<string, object> _ErzeugeArgumente(IBuchungsparameter parameter)
        {
            return new Dictionary<string, object>();
        }
    }
}
