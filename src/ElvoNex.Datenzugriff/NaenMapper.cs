/*
 * Maps Naen rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaenMapper : DatenMapperBasis<Naen>, INaenMapper
    {
    }
}
