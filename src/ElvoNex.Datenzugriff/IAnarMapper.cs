/*
 * Anar mapper declaring no members beyond those inherited from IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAnarMapper : IDatenMapper<Anar>
    {
    }
}
