/*
 * KundHistorie mapper adding HoleHistorie, which returns an IList for one keyKund.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKundHistorieMapper : IDatenMapper<KundHistorie>
    {
        IList<KundHistorie> HoleHistorie(ServerParameter parameter, int keyKund);
    }
}
