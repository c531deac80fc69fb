/*
 * Maps Prae rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class PraeMapper : DatenMapperBasis<Prae>, IPraeMapper
    {
    }
}
