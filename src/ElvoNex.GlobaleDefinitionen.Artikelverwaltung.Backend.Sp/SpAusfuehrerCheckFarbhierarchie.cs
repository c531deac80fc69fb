using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using Implementationen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend.Sp
{
    /// <summary>
    /// Prüft mit "EXEC dbo.Check_Farbhierarchie @viMandant, @viBezeichnung" die Farben des Mandanten: je Farbe
    /// ab zwei Stellen, deren übergeordnete Farbe (das Kennzeichen ohne die letzte Stelle) fehlt, eine Meldung.
    /// </summary>
    public class SpAusfuehrerCheckFarbhierarchie : SpAusfuehrerBasis<BuchungsparameterFarbhierarchie, Buchungsergebnis>, ISpAusfuehrerCheckFarbhierarchie
    {
        /// <summary>
        /// Only the procedure name is given here, without schema or arguments.
        /// </summary>
        protected override string Prozedur => "Check_Farbhierarchie";

        protected override Dictionary<string, object> _ErzeugeArgumente(BuchungsparameterFarbhierarchie parameter)
        {
            return new Dictionary<string, object> { { "@viBezeichnung", parameter.Bezeichnung } };
        }
    }
}
