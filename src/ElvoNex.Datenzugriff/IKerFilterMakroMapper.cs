/*
 * Binds the filter macro mapper to KerFilterMakro, so Hole by bezeichnung returns that type.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKerFilterMakroMapper : IFilterMakroMapper<KerFilterMakro>
    {
    }
}
