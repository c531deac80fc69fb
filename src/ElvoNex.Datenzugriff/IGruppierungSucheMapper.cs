/*
 * GruppierungSuche mapper with the generic IDatenMapper access only.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGruppierungSucheMapper : IDatenMapper<GruppierungSuche>
    {
    }
}
