using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen.Extensions
{
    public static class AufzaehlungErweiterungen
    {
        /// <summary>
        /// <value>true</value>, wenn die Aufzählung nicht null ist und Elemente hat.
        /// </summary>
        public static bool HatElemente<T>(this IEnumerable<T> aufzaehlung)
        {
            return aufzaehlung != null && aufzaehlung.Any();
        }
    }
}
