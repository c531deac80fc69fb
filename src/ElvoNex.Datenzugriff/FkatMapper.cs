/*
 * Fkat mapper; FedasStufenMapperBasis adds listings sorted and made distinct by its
 * Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FkatMapper : FedasStufenMapperBasis<Fkat>, IFkatMapper
    {
    }
}
