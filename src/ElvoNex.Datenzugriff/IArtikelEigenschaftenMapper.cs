/*
 * ArtikelEigenschaften mapper with just the generic IDatenMapper operations, nothing added.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelEigenschaftenMapper : IDatenMapper<ArtikelEigenschaften>
    {
    }
}
