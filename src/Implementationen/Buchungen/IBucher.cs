/*
 * Declares a component that gets database access, runs Buche and exposes a settable result.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen.Buchungen
{
    public interface IBucher
    {
        void InitialisiereBucher(IDbZugriff dbZugriff);
        void Buche();
        IBuchungsergebnis Buchungsergebnis { get; set; }
    }
}
