/*
 * Binds IDatenMapper to Amko without declaring any further members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAmkoMapper : IDatenMapper<Amko>
    {
    }
}
