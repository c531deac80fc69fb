using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class PersMapper : DatenMapperBasis<Pers>, IPersMapper
    {
        /// <summary>
        /// Die Personen des Filters mit ihrer Bezeichnung (pers_bez).
        /// </summary>
        public ObservableCollection<Pers> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Die höchste Personalnummer des Mandanten, 0 ohne Personal.
        /// </summary>
        public decimal ErmittleMaxPersonalnummer(ServerParameter parameter)
        {
            return HoleHoechstenWert(parameter, Kennzeichenspalte);
        }
    }
}
