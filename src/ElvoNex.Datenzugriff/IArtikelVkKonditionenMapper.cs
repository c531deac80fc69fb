/*
 * ArtikelVkKonditionen mapper with the plain IDatenMapper contract and no additions.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelVkKonditionenMapper : IDatenMapper<ArtikelVkKonditionen>
    {
    }
}
