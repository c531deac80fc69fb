using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MandMapper : DatenMapperBasis<Mand>, IMandMapper
    {
        /// <summary>
        /// Schreibt die Kurzbezeichnung in die Zeile des Mandanten, die angelegt wird, wenn es sie noch nicht gibt;
        /// ein Datenbankfehler geht an den Aufrufer.
        /// </summary>
        public void SpeichereMandantenbezeichnung(ServerParameter parameter, string mandKurz)
        {
            var sql = HoleAlle(parameter).Any()
                ? "UPDATE dbo.mand SET mand_kurz = @kurz WHERE mand_mandant = @mandant"
                : "INSERT INTO dbo.mand (mand_mandant, mand_kurz) VALUES (@mandant, @kurz)";
            Ausfuehrer.FuehreStatementAus(parameter, sql,
                new[] { Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant), Ausfuehrer.ErzeugeParameter("@kurz", mandKurz) }, CommandType.Text);
        }
    }
}
