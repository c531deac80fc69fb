using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Kunden (dbo.kund) mit ihren Adressen (dbo.adre); welche, sagt der Filter.
    /// </summary>
    public class StKundAuswahlMapper : DatenMapperBasis<StKundAuswahl>, IStKundAuswahlMapper
    {
        protected override string Abfrage
        {
            get
            {
                return "SELECT * FROM dbo.kund WITH (NOLOCK)" +
                       " JOIN dbo.adre WITH (NOLOCK) ON adre_mandant = kund_mandant AND adre_key_adre = kund_key_kund";
            }
        }
    }
}
