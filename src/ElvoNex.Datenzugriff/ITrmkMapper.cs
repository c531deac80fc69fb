/*
 * Extends the Trmk mapper contract with ErzeugeEinenNeuenTrmkKey, which returns the new key as a
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITrmkMapper : IDatenMapper<Trmk>
    {
        string ErzeugeEinenNeuenTrmkKey(ServerParameter serverParameter);
    }
}
