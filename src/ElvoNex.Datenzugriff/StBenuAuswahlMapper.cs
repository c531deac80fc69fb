/*
 * Maps StBenuAuswahl rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class StBenuAuswahlMapper : DatenMapperBasis<StBenuAuswahl>, IStBenuAuswahlMapper
    {
    }
}
