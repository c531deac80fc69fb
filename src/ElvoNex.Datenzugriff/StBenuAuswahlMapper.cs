using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class StBenuAuswahlMapper : DatenMapperBasis<StBenuAuswahl>, IStBenuAuswahlMapper
    {
        public ObservableCollection<StBenuAuswahl> HoleSuchergebnis(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }
    }
}
