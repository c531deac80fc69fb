/*
 * Gebe mapper with the generic IDatenMapper members and no additions.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGebeMapper : IDatenMapper<Gebe>
    {
    }
}
