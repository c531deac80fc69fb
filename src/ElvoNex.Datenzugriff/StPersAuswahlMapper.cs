/*
 * Overrides the base query with a join of each person to the address sharing its mandant and key,
 * read WITH (NOLOCK) so reads do not wait on locks.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Personen mit ihren Adressen (adre_key_adre = pers_key_pers).
    /// </summary>
    public class StPersAuswahlMapper : DatenMapperBasis<StPersAuswahl>, IStPersAuswahlMapper
    {
        protected override string Abfrage
        {
            get
            {
                return "SELECT * FROM dbo.pers WITH (NOLOCK)" +
                       " JOIN dbo.adre WITH (NOLOCK) ON adre_mandant = pers_mandant AND adre_key_adre = pers_key_pers";
            }
        }
    }
}
