/*
 * Loads a single Zaar row by its byte payment-type key through the base LadeEinen.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ZaarMapper : DatenMapperBasis<Zaar>, IZaarMapper
    {
        public Zaar LadeZahlungsart(ServerParameter parameter, byte zahlungsart)
        {
            return LadeEinen(parameter, zahlungsart);
        }
    }
}
