/*
 * Assembles the definitions for a picture list: it starts from a new BLDefinitionen and fetches
 * the article-list definitions through the injected IArtikellistenDefinitionenErmittler. For list
 * type "ART", it replaces all entries with those article-list definitions. When
 * inklArtDefinitionen is true, the ARTDefinitionen entries are then appended, keyed by their
 * Reihenfolge.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class DefinitionenErmittler : IDefinitionenErmittler
    {
        private readonly IArtikellistenDefinitionenErmittler _ArtikellistenDefinitionenErmittler;

        public DefinitionenErmittler() : this(new ArtikellistenDefinitionenErmittler())
        {
        }

        public DefinitionenErmittler(IArtikellistenDefinitionenErmittler artikellistenDefinitionenErmittler)
        {
            _ArtikellistenDefinitionenErmittler = artikellistenDefinitionenErmittler;
        }

        public BLDefinitionen ErmittleDefinitionenFuerBilderliste(ServerParameter serverParameter, string listentyp, bool inklArtDefinitionen)
        {
            var blDefinitionen = new BLDefinitionen();

            var artikellistenDef = _ArtikellistenDefinitionenErmittler.HoleArtikellistenDefinitionen(serverParameter);

            blDefinitionen = _TauscheDieDefinitionenFuerDieArtikelliste(listentyp, blDefinitionen, artikellistenDef);

            if (!inklArtDefinitionen) return blDefinitionen;

            return _ErweitereDefinitionenUmArtDefinitionen(blDefinitionen);
        }

        private static BLDefinitionen _ErweitereDefinitionenUmArtDefinitionen(BLDefinitionen blDefinitionen)
        {
            var artDef = new ARTDefinitionen();
            foreach (var keyValuePair in artDef)
            {
                // Keys come from each definition's Reihenfolge, not from the key it has in
                // ARTDefinitionen.
                blDefinitionen.Add(keyValuePair.Value.Reihenfolge, keyValuePair.Value);
            }
            return blDefinitionen;
        }

        private BLDefinitionen _TauscheDieDefinitionenFuerDieArtikelliste(string listentyp,
            BLDefinitionen blDefinitionen, ArtikellistenDefinitionen artikellistenDefinitionen)
        {
            // The comparison is exact and case-sensitive, so "art" keeps the entries
            // BLDefinitionen starts with.
            if (listentyp != "ART") return blDefinitionen;

            // Cleared first so only article-list definitions remain, keyed as they are in
            // ArtikellistenDefinitionen.
            blDefinitionen.Clear();

            foreach (var keyValuePair in artikellistenDefinitionen)
            {
                blDefinitionen.Add(keyValuePair.Key, keyValuePair.Value);
            }
            return blDefinitionen;
        }
    }
}
