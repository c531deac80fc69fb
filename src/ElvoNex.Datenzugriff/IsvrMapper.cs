/*
 * Reads the Isvr rows of one user through a single equality filter on isvr_userid. Every other
 * member comes from DatenMapperBasis<Isvr>.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class IsvrMapper : DatenMapperBasis<Isvr>, IIsvrMapper
    {
        public ObservableCollection<Isvr> HoleFuerBenutzer(ServerParameter parameter, string userId)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Isvr>(Filtertyp.Und, Operator.Gleich, x => x.isvr_userid, userId));
        }
    }
}
