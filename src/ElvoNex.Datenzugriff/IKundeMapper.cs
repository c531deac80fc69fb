/*
 * Kunde mapper whose one addition returns a Kund for a keyKund.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKundeMapper : IDatenMapper<Kunde>
    {
        Kund ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlenHat(ServerParameter parameter, int keyKund);
    }
}
