/*
 * Fhpt mapper; FedasStufenMapperBasis adds listings sorted and made distinct by its
 * Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FhptMapper : FedasStufenMapperBasis<Fhpt>, IFhptMapper
    {
    }
}
