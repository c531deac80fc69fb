/*
 * Maps seasons through DatenMapperBasis; its one lookup applies no filter and returns all of the
 * client's rows.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SaisMapper : DatenMapperBasis<Sais>, ISaisMapper
    {
        /// <summary>
        /// Alle Saisons des Mandanten.
        /// </summary>
        public ObservableCollection<Sais> ErmittleSaisonsNachOptionen(ServerParameter parameter)
        {
            return HoleAlle(parameter);
        }
    }
}
