/*
 * Declares the WabeFilterMakro mapper contract on IFilterMakroMapper, and adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWabeFilterMakroMapper : IFilterMakroMapper<WabeFilterMakro>
    {
    }
}
