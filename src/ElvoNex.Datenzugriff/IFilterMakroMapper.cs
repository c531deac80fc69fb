/*
 * Generic mapper for Makro types that adds Hole, a lookup by bezeichnung string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFilterMakroMapper<T> : IDatenMapper<T> where T : Makro
    {
        T Hole(ServerParameter parameter, string bezeichnung);
    }
}
