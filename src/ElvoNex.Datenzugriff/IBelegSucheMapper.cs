/*
 * BelegSuche mapper exposing only the inherited generic IDatenMapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBelegSucheMapper : IDatenMapper<BelegSuche>
    {
    }
}
