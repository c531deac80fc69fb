/*
 * FilialVorkommen mapper adding Ermittle, which lists entries for one int keyFili.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFilialVorkommenMapper : IDatenMapper<FilialVorkommen>
    {
        IList<FilialVorkommen> Ermittle(ServerParameter parameter, int keyFili);
    }
}
