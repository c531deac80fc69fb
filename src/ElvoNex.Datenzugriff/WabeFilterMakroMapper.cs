/*
 * Filter macro mapper for WabeFilterMakro, inherited unchanged from FilterMakroMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WabeFilterMakroMapper : FilterMakroMapperBasis<WabeFilterMakro>, IWabeFilterMakroMapper
    {
    }
}
