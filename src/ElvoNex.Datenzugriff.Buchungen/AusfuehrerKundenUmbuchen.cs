using System.Collections.Generic;

namespace ElvoNex.Datenzugriff.Buchungen
{
    /// <summary>
    /// Bucht die Buchungen eines Kunden (einer Dublette) auf einen anderen Kunden um.
    /// </summary>
    public class AusfuehrerKundenUmbuchen : SpAusfuehrerBasis<IBuchungsparameterKundenUmbuchen, BuchungsergebnisKundenUmbuchen>, IAusfuehrerKundenUmbuchen
    {
        protected override string Prozedur => "SWR_Kunden_Umbuchen";

        protected override Dictionary<string, object> _ErzeugeArgumente(IBuchungsparameterKundenUmbuchen parameter)
        {
            return new Dictionary<string, object> { { "@viKeyKundVon", parameter.KeyKundVon }, { "@viKeyKundAn", parameter.KeyKundAn } };
        }
    }
}
