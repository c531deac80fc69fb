/*
 * Data mapper for BenutzerRolle rows, with all behaviour inherited from DatenMapperBasis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BenutzerRollenMapper : DatenMapperBasis<BenutzerRolle>, IBenutzerRollenMapper
    {
    }
}
