using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Prüft mit "EXEC dbo.SWR_Check_Wgruhierarchie @viMandant, @viBezeichnung" die Warengruppen des Mandanten: je
    /// Warengruppe, von deren kürzeren Anfängen einer keine Warengruppe ist, eine Meldung.
    /// </summary>
    public class SpAusfuehrerCheckWgruhierarchie : SpAusfuehrerBasis<BuchungsparameterWgruhierarchie, Buchungsergebnis>, ISpAusfuehrerCheckWgruhierarchie
    {
        protected override string Prozedur => "SWR_Check_Wgruhierarchie";

        protected override Dictionary<string, object> _ErzeugeArgumente(BuchungsparameterWgruhierarchie parameter)
        {
            return new Dictionary<string, object> { { "@viBezeichnung", parameter.Bezeichnung } };
        }
    }
}
