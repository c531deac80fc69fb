using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Artikelbuchungen eines Kunden aus dem Buchungsjournal dbo.bkor.
    /// </summary>
    public class KundHistorieMapper : DatenMapperBasis<KundHistorie>, IKundHistorieMapper
    {
        public IList<KundHistorie> HoleHistorie(ServerParameter parameter, int keyKund)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "bkor_key_kund", keyKund));
        }
    }
}
