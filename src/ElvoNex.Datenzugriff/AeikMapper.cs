using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public class AeikMapper : DatenMapperBasis<Aeik>, IAeikMapper
    {
        /// <summary>
        /// Verknüpft die Einstellungen mit denen, die eine Rolle des Benutzers (@p0) sehen darf: alle, wenn sie alles darf,
        /// sonst die, deren Merkmal sie bearbeiten darf (dbo.mebe); je Einstellung einmal.
        /// </summary>
        private const string _Erlaubte = " JOIN (SELECT DISTINCT e.aeik_mandant AS erlaubt_mandant, e.aeik_key_aeik AS erlaubt_key FROM dbo.aeik AS e"
            + " JOIN dbo.robe ON robe_mandant = e.aeik_mandant AND robe_userid = @p0"
            + " JOIN dbo.bero ON bero_mandant = robe_mandant AND bero_key_bero = robe_key_bero"
            + " LEFT JOIN dbo.mebe ON mebe_mandant = robe_mandant AND mebe_key_bero = robe_key_bero AND mebe_merkmal = e.aeik_merkmal"
            + " WHERE bero_darf_alles = 1 OR mebe_merkmal IS NOT NULL) AS erlaubt ON erlaubt_mandant = aeik_mandant AND erlaubt_key = aeik_key_aeik";

        public ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter)
        {
            return HoleAlleFuerFilter(parameter, null, _Erlaubte, 0, parameter.Editor);
        }
    }
}
