/*
 * Filter macro mapper for articles; all behaviour comes from FilterMakroMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelFilterMakroMapper : FilterMakroMapperBasis<ArtikelFilterMakro>, IArtikelFilterMakroMapper
    {
    }
}
