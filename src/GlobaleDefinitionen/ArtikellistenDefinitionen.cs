using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltendefinitionen der Artikelliste: eine je Marktplatz, auf dem Artikel stehen, unter dessen Schlüssel,
    /// in der Reihenfolge der Schlüssel.
    /// </summary>
    public class ArtikellistenDefinitionen : Dictionary<int, ListenDefinition>
    {
        public ArtikellistenDefinitionen(IEnumerable<Mapl> marktplatzartikel)
        {
            var marktplaetze = marktplatzartikel.Select(x => x.mapl_key_mkto).Distinct().OrderBy(x => x).ToList();
            for (var i = 0; i < marktplaetze.Count; i++)
            {
                Add(marktplaetze[i], new ListenDefinition { Reihenfolge = i + 1 });
            }
        }
    }
}
