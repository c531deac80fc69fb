/*
 * Data mapper for Bero rows. It can select roles through their dbo.robe assignments and can test
 * whether any role exists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BeroMapper : DatenMapperBasis<Bero>, IBeroMapper
    {
        /// <summary>
        /// Die Rollen, deren Benutzerzuordnung (dbo.robe) den Filter erfüllt.
        /// </summary>
        public ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien, " JOIN dbo.robe WITH (NOLOCK) ON robe_mandant = bero_mandant AND robe_key_bero = bero_key_bero");
        }

        public bool SindRollenDefiniert(ServerParameter parameter)
        {
            // All rows are loaded just to test whether there is at least one.
            return HoleAlle(parameter).Any();
        }
    }
}
