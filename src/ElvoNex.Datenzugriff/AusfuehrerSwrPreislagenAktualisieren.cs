/*
 * Runs the stored procedure SWR_Preislagen_Aktualisieren through SpAusfuehrerBasis for one article
 * and colour, given by KeyAgru and KeyAaus.
 */
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerSwrPreislagenAktualisieren : SpAusfuehrerBasis<IBuchungsparameterSwrPreislagenAktualisieren, BuchungsergebnisSwrPreislagenAktualisieren>
    {
        public AusfuehrerSwrPreislagenAktualisieren()
        {
        }

        public AusfuehrerSwrPreislagenAktualisieren(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        protected override string Prozedur => "SWR_Preislagen_Aktualisieren";

        protected override Dictionary<string, object> _ErzeugeArgumente(IBuchungsparameterSwrPreislagenAktualisieren parameter)
        {
            // The keys are the procedure's parameter names with their @ prefix, and each one is
            // filled from the Buchungsparameter.
            return new Dictionary<string, object> { { "@viKeyAgru", parameter.KeyAgru }, { "@viKeyAaus", parameter.KeyAaus } };
        }
    }
}
