/*
 * Builds article-list definitions by loading all Mapl records through the injected IMaplService
 * and wrapping them in an ArtikellistenDefinitionen. Without arguments, a MaplImplementation is
 * used.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ArtikellistenDefinitionenErmittler : IArtikellistenDefinitionenErmittler
    {
        private readonly IMaplService _MaplService;

        public ArtikellistenDefinitionenErmittler()
            : this(new MaplImplementation())
        {
        }

        public ArtikellistenDefinitionenErmittler(IMaplService maplService)
        {
             _MaplService = maplService;
        }

        public ArtikellistenDefinitionen HoleArtikellistenDefinitionen(ServerParameter serverParameter)
        {
            // Every call queries the service again, because nothing is cached in this class.
            var mapl = _MaplService.HoleAlle(serverParameter);

            var artikellistenDefinitionen = new ArtikellistenDefinitionen(mapl);

            return artikellistenDefinitionen;
        }
    }
}
