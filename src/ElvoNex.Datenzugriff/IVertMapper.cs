/*
 * Extends the Vert mapper contract with HoleLetzteVerteilungsnummer, which returns an int.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVertMapper : IDatenMapper<Vert>
    {
        int HoleLetzteVerteilungsnummer(ServerParameter parameter);
    }
}
