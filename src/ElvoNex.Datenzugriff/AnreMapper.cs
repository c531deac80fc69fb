/*
 * Salutation mapper whose only addition loads every salutation whose text equals the given one.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AnreMapper : DatenMapperBasis<Anre>, IAnreMapper
    {
        /// <summary>
        /// Die Anreden mit diesem Text.
        /// </summary>
        public ObservableCollection<Anre> ErmittleSchluesselFuerAnrede(ServerParameter parameter, string anrede)
        {
            // Full rows are returned, so callers read the keys from them.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Anre>(Filtertyp.Und, Operator.Gleich, x => x.anre_bez, anrede));
        }
    }
}
