/*
 * Ampl mapper that relies entirely on the generic IDatenMapper contract for its access.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAmplMapper : IDatenMapper<Ampl>
    {
    }
}
