/*
 * Extends the Makro mapper contract with a read of one Makro chosen by its bezeichnung text.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMakroMapper : IDatenMapper<Makro>
    {
        Makro HoleEinenFilter(ServerParameter parameter, string bezeichnung);
    }
}
