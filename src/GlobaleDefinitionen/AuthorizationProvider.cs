using System.Linq;

namespace GlobaleDefinitionen
{
    public static class AuthorizationProvider
    {
        /// <summary>
        /// <value>true</value>, wenn die Berechtigungen alles erlauben oder die Systemberechtigung enthalten.
        /// </summary>
        public static bool HatSystemberechtigung(string sybekeyberechtigung, EffektiveBerechtigungen berechtigungen)
        {
            return berechtigungen != null &&
                   (berechtigungen.DarfAlles ||
                    berechtigungen.Systemberechtigungen?.Any(x => x.sybe_key_berechtigung == sybekeyberechtigung) == true);
        }
    }
}
