/*
 * Reads the default settings from the row of client 0 and writes the GWV values into the caller's
 * own client row with a direct UPDATE. The read swaps only the client number in a copy of the
 * caller's parameters, so it uses the same database and user.
 */
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MansMapper : DatenMapperBasis<Mans>, IMansMapper
    {
        /// <summary>
        /// Die Zeile des Mandanten 0, gleich für welchen Mandanten gefragt wird.
        /// </summary>
        public Mans HoleStandardwerteMitBezeichnung(ServerParameter parameter)
        {
            // Only the listed fields are copied into the new parameters, and any others keep their
            // defaults; the caller's own object is left untouched.
            var mandant0 = new ServerParameter { Mandant = 0, Editor = parameter.Editor, UserId = parameter.UserId, DbServer = parameter.DbServer, DbName = parameter.DbName, Sprache = parameter.Sprache };
            // Returns null when client 0 has no row.
            return HoleAlle(mandant0).FirstOrDefault();
        }

        /// <summary>
        /// Schreibt die GWV-Werte in die Zeile des Mandanten.
        /// </summary>
        public void SpeichereGwvMandantenstammdaten(ServerParameter parameter, GwvMandantendaten mandantenstammdaten)
        {
            var sqlParameter = new[]
            {
                Ausfuehrer.ErzeugeParameter("@betrag", mandantenstammdaten.GwvBetrag),
                Ausfuehrer.ErzeugeParameter("@rabatt", mandantenstammdaten.GwvRabattProzent),
                Ausfuehrer.ErzeugeParameter("@reduziert", mandantenstammdaten.GwvRabattReduziertProzent),
                Ausfuehrer.ErzeugeParameter("@redgru", mandantenstammdaten.GwvRedgru),
                Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant)
            };
            // The UPDATE touches only the four GWV columns of this client's row; when the client
            // has no mans row, nothing is written.
            _Schreibe(parameter, () => Ausfuehrer.FuehreStatementAus(parameter,
                "UPDATE dbo.mans SET mans_gwv_betrag = @betrag, mans_gwv_rabatt_prozent = @rabatt, mans_gwv_rabatt_reduziert_prozent = @reduziert, mans_gwv_redgru = @redgru WHERE mans_mandant = @mandant",
                sqlParameter, CommandType.Text));
        }
    }
}
