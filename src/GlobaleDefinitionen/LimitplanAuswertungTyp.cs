/*
 * Limit-plan evaluation kinds with explicit codes 0 through 7, so each code stays fixed if members
 * are reordered.
 */
namespace GlobaleDefinitionen
{
    public enum LimitplanAuswertungTyp
    {
        VerkaufReferenzzeitraum = 0,
        PlanUmsatz = 1,
        PlanWareneinsatz = 2,
        GesamtBestand = 3,
        PlanLimit = 4,
        ErstLimit = 5,
        Dispo = 6,
        OffenesLimit = 7
    }
}
