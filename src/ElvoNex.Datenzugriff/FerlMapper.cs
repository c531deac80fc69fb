/*
 * Ferl mapper; FedasStufenMapperBasis adds listings sorted and made distinct by its
 * Kennzeichenspalte.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FerlMapper : FedasStufenMapperBasis<Ferl>, IFerlMapper
    {
    }
}
