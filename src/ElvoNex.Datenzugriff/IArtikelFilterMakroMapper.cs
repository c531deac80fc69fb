/*
 * Binds the filter macro mapper to ArtikelFilterMakro, so Hole by bezeichnung returns that type.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelFilterMakroMapper : IFilterMakroMapper<ArtikelFilterMakro>
    {
    }
}
