/*
 * Extends the Mand mapper contract with a write that takes a mandKurz string and returns nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMandMapper : IDatenMapper<Mand>
    {
        void SpeichereMandantenbezeichnung(ServerParameter parameter, string mandKurz);
    }
}
