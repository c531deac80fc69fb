/*
 * Data mapper for ArtikelVkKonditionen rows, relying entirely on inherited DatenMapperBasis
 * behaviour.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelVkKonditionenMapper : DatenMapperBasis<ArtikelVkKonditionen>, IArtikelVkKonditionenMapper
    {
    }
}
