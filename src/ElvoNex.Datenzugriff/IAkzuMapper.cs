/*
 * Akzu mapper with only the inherited IDatenMapper read, save and delete calls.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkzuMapper : IDatenMapper<Akzu>
    {
    }
}
