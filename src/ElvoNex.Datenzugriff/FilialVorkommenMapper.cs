using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Ermittelt, wo eine Filiale (@p1) des Mandanten (@p0) noch vorkommt: je Tabelle die Zahl ihrer Zeilen, Typ ist
    /// der Schlüssel der Meldung; dazu ihre Bestandssummen (Tabelle "bebw") und ihre Summen der offenen Bestellmengen
    /// (Tabelle "bpag") aus dem Artikelbestand, den Bestandsbewegungen bzw. Bestellpositionen und den Buchungen.
    /// </summary>
    public class FilialVorkommenMapper : DatenMapperBasis<FilialVorkommen>, IFilialVorkommenMapper
    {
        protected override string Abfrage
        {
            get
            {
                return _Anzahl("abes", "FiliAbes") + _Anzahl("kass", "FiliKass") + _Anzahl("kabk", "FiliKabk") + _Anzahl("lfkn", "FiliLfkn") + _Anzahl("lkor", "FiliLkor") +
                       _Summe("bebw", "Abes", "abes", "abes_bestand") + _Summe("bebw", "Bebw", "bebw", "bebw_menge") + _Summe("bebw", "Bkor", "bkor", "bkor_menge") +
                       _Summe("bpag", "Abes", "abes", "abes_dispo") + _Summe("bpag", "Bkor", "bkor", "bkor_dispo") +
                       "SELECT 'bpag', 'Bpag', ISNULL(SUM(bpag_menge - bpag_eing_menge), 0) FROM dbo.bpag WITH (NOLOCK) WHERE bpag_mandant = @p0 AND bpag_key_fili = @p1 AND bpag_statusWE < 4";
            }
        }

        public IList<FilialVorkommen> Ermittle(ServerParameter parameter, int keyFili)
        {
            return HoleAlleFuerFilter(parameter, null, string.Empty, 0, parameter.Mandant, keyFili);
        }

        private static string _Anzahl(string tabelle, string typ)
        {
            return $"SELECT '{tabelle}' AS Tabelle, '{typ}' AS Typ, COUNT(*) AS Wert FROM dbo.{tabelle} WITH (NOLOCK) WHERE {tabelle}_mandant = @p0 AND {tabelle}_key_fili = @p1 UNION ALL ";
        }

        private static string _Summe(string tabelle, string typ, string quelle, string menge)
        {
            return $"SELECT '{tabelle}', '{typ}', ISNULL(SUM({menge}), 0) FROM dbo.{quelle} WITH (NOLOCK) WHERE {quelle}_mandant = @p0 AND {quelle}_key_fili = @p1 UNION ALL ";
        }
    }
}
