/*
 * Land mapper adding an int read of the highest Land number.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILandMapper : IDatenMapper<Land>
    {
        int ErmittleMaxLandLandNummer(ServerParameter parameter);
    }
}
