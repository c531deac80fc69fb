/*
 * Result holder that ManuelleVerteilungPruefer fills while parsing a distribution string: store
 * numbers per size, remainder stores, all stores, rebuilt string.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    public class FilialVerteilung
    {
        public List<int> AlleFilialNummern { get; set; }

        public Dictionary<string, List<int>> Groessen { get; set; }

        public List<int> FilialNummerFuerRestVerteilung { get; set; }

        public string Verteilungsstring { get; set; }
    }
}
