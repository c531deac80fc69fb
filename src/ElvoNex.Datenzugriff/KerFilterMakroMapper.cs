/*
 * Implements IKerFilterMakroMapper entirely through FilterMakroMapperBasis<KerFilterMakro>, adding
 * no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KerFilterMakroMapper : FilterMakroMapperBasis<KerFilterMakro>, IKerFilterMakroMapper
    {
    }
}
