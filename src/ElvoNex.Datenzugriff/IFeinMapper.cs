/*
 * Fein is imported from GlobaleDefinitionen.Artikelverwaltung, and its mapper adds nothing to
 * IDatenMapper.
 */
using GlobaleDefinitionen.Artikelverwaltung;

namespace ElvoNex.Datenzugriff
{
    public interface IFeinMapper : IDatenMapper<Fein>
    {
    }
}
