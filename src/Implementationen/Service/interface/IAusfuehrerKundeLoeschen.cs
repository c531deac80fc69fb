/*
 * Contract that deletes a customer by key and reports success as a bool.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IAusfuehrerKundeLoeschen
    {
        bool KundeGeloescht(ServerParameter parameter, int kundKeyKund);
    }
}
