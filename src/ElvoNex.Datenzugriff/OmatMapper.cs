/*
 * Maps Omat rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class OmatMapper : DatenMapperBasis<Omat>, IOmatMapper
    {
    }
}
