/*
 * GutscheinHistorie mapper that relies on IDatenMapper and adds nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinHistorieMapper : IDatenMapper<GutscheinHistorie>
    {
    }
}
