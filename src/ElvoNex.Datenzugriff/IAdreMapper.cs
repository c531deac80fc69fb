/*
 * Extends IDatenMapper<Adre> with ErmittleErsteAnsartFuer returning a short for one keyAdre, a
 * filtered HoleAlleMitBezeichnungFuerFilter, and HoleAlleOrte taking no filter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAdreMapper : IDatenMapper<Adre>
    {
        short ErmittleErsteAnsartFuer(ServerParameter parameter, int keyAdre);

        ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        ObservableCollection<Adre> HoleAlleOrte(ServerParameter parameter);
    }
}
