/*
 * Runs the stored procedure Update_Bkor_Auswertungsdaten through SpAusfuehrerBasis for one article
 * and colour, counting from a start date.
 */
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerUpdateBkorAuswertungsdaten : SpAusfuehrerBasis<IBuchungsparameterUpdateBkorAuswertungsdaten, BuchungsergebnisUpdateBkorAuswertungsdaten>
    {
        public AusfuehrerUpdateBkorAuswertungsdaten()
        {
        }

        public AusfuehrerUpdateBkorAuswertungsdaten(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override string Prozedur => "Update_Bkor_Auswertungsdaten";

        protected override Dictionary<string, object> _ErzeugeArgumente(IBuchungsparameterUpdateBkorAuswertungsdaten parameter)
        {
            // The keys are the procedure's parameter names, and @vdAbDatum passes AbDatum
            // alongside the two key values.
            return new Dictionary<string, object> { { "@viKeyAgru", parameter.KeyAgru }, { "@viKeyAaus", parameter.KeyAaus }, { "@vdAbDatum", parameter.AbDatum } };
        }
    }
}
