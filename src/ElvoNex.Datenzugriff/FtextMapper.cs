/*
 * Mapper for Ftext records; all of its behavior comes from DatenMapperBasis<Ftext>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FtextMapper : DatenMapperBasis<Ftext>, IFtextMapper
    {
    }
}
