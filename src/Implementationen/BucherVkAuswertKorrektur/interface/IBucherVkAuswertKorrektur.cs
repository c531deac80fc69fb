/*
 * Booking contract: InitialisiereBucher receives database access, Buche performs the booking, and
 * Buchungsergebnis exposes the outcome.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public interface IBucherVkAuswertKorrektur
    {
        void InitialisiereBucher(IDbZugriff dbZugriff) ;
        IBuchungsergebnis Buchungsergebnis { get; set; }

        void Buche();
    }
}
