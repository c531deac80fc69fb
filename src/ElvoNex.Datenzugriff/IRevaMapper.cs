/*
 * Extends the Reva mapper contract with HoleNeuesKennzeichen returning a string, and a read of one
 * Reva by a versandart string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRevaMapper : IDatenMapper<Reva>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);

        Reva LadeVersandart(ServerParameter parameter, string versandart);
    }
}
