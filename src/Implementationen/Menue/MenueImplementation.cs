/*
 * Builds the full menu tree for a license and a user's effective role. It first gathers ten root
 * entries from the static builders, then runs three passes in a fixed order. The first pass sets
 * licensing, permission and message on every leaf. The second sets each parent's permission
 * bottom-up from its children, so it must run after the first. The third logs form keys that occur
 * more than once, and the tree is still returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using Implementationen.Menue;

namespace Implementationen
{
    public class MenueImplementation : IMenueService
    {
        public List<Menuepunkt> ErmittleMenuestruktur(Lize lizenz, BenutzerRolle effektiveBerechtigungen)
        {
            // A new tree is built on every call, so no menu state is shared between calls. The
            // Home and Rechteverwaltung roots are leaves and are evaluated directly by the first
            // pass.
            List<Menuepunkt> rootMenuepunkte = new List<Menuepunkt>
                {
                    StammdatenMenuepunkte.ErstelleMenuepunkte(),
                    KundenbestellungMenuepunkte.ErstelleMenuepunkte(),
                    ArtikelverwaltungMenuepunkte.ErstelleMenuepunkte(),
                    EinkaufMenuepunkte.ErstelleMenuepunkte(),
                    VerkaufMenuepunkte.ErstelleMenuepunkte(),
                    AuswertungenMenuepunkte.ErstelleMenuepunkte(),
                    InventurMenuepunkte.ErstelleMenuepunkte(),
                    RechteverwaltungMenuepunkte.ErstelleMenuepunkte(),
                    EinstellungenMenuepunkte.ErstelleMenuepunkte(),
                    HomeMenuepunkte.ErstelleMenuepunkte()
                };

            _SetzeBenutzerIstBerechtigt(lizenz, rootMenuepunkte, effektiveBerechtigungen);
            _SetzeIstBenutzerBerechtigtAufHauptmenuepunkte(rootMenuepunkte, effektiveBerechtigungen);
            _PruefeAufEindeutigeFormularSchluessel(rootMenuepunkte);

            return rootMenuepunkte;
        }

        /// <summary>
        /// Recurses down to the leaves. Parents receive no IstLizenziert or Meldung here, only
        /// their children do.
        /// </summary>
        private void _SetzeBenutzerIstBerechtigt(Lize lizenz, IEnumerable<Menuepunkt> listeMenuepunkte, BenutzerRolle effektiveBerechtigungen)
        {
            foreach (Menuepunkt menuepunkt in listeMenuepunkte)
            {
                if (menuepunkt.SubMenuepunkte.Any())
                {
                    _SetzeBenutzerIstBerechtigt(lizenz, menuepunkt.SubMenuepunkte, effektiveBerechtigungen);
                    continue;
                }

                // The order matters: IstLizenziert feeds PruefeFormularBerechtigung, and both
                // results feed SetzeMeldungstext. A leaf passes its empty SubMenuepunkte into the
                // permission check.
                menuepunkt.IstLizenziert = menuepunkt.SetzeIstLizenziert(lizenz, menuepunkt.LizenzModule, effektiveBerechtigungen);
                menuepunkt.IstBenutzerBerechtigt = menuepunkt.PruefeFormularBerechtigung(menuepunkt.IstLizenziert, menuepunkt.FormularSchluessel, menuepunkt.SubMenuepunkte, effektiveBerechtigungen);
                menuepunkt.Meldung = menuepunkt.SetzeMeldungstext(menuepunkt.IstLizenziert, menuepunkt.IstBenutzerBerechtigt);
            }
        }

        /// <summary>
        /// Works bottom-up. Child entries that are themselves parents are resolved first, and leaf
        /// children are filtered out because the first pass already set them. For example, the
        /// filter and print groups in Einstellungen are set from their leaves before Einstellungen
        /// is set.
        /// </summary>
        private void _SetzeIstBenutzerBerechtigtAufHauptmenuepunkte(IEnumerable<Menuepunkt> listeMenuepunkte, BenutzerRolle effektiveBerechtigungen)
        {
            foreach (Menuepunkt menuepunkt in listeMenuepunkte)
            {
                if (!menuepunkt.SubMenuepunkte.Any())
                    continue;

                var listeSubMenues = menuepunkt.SubMenuepunkte.Where(x => x.SubMenuepunkte.Any()).ToList();

                if (listeSubMenues.Any())
                    _SetzeIstBenutzerBerechtigtAufHauptmenuepunkte(listeSubMenues, effektiveBerechtigungen);
                // A parent is permitted if at least one child is permitted. If every child is
                // denied, the parent becomes false. Its IstLizenziert stays unset.
                menuepunkt.IstBenutzerBerechtigt = menuepunkt.SubMenuepunkte.Any(x => x.IstBenutzerBerechtigt);
            }
        }

        /// <summary>
        /// Collects leaf form keys from the whole tree into one shared list, so duplicates across
        /// different root menus are found. Duplicates are only logged at Error level with an empty
        /// user id; nothing is thrown.
        /// </summary>
        private void _PruefeAufEindeutigeFormularSchluessel(IEnumerable<Menuepunkt> listeMenuepunkte)
        {
            var listeFormularSchluessel = new List<string>();
            var listeDoppelteFormularSchluessel = new List<string>();

            foreach (var menuepunkt in listeMenuepunkte)
            {
                _FuegeFormularSchluesselDerListeHinzu(listeFormularSchluessel, listeDoppelteFormularSchluessel, menuepunkt);
            }

            if (listeDoppelteFormularSchluessel.Any())
            {
                LogSchreiber.SchreibeException(LogLevel.Error, new Exception(string.Format("Fehler in MenueImplementation - _PruefeAufEindeutigeFormularSchluessel. Die Formulare mit den Schluesseln '{0}' wurden mehrmals definiert.", string.Join("', '", listeDoppelteFormularSchluessel))), string.Empty, "IPOS");
            }
        }

        private void _FuegeFormularSchluesselDerListeHinzu(ICollection<string> listeFormularSchluessel, ICollection<string> listeDoppelteFormularSchluessel, Menuepunkt menuepunkt)
        {
            if (!menuepunkt.SubMenuepunkte.Any())
            {
                // Leaves with a null or empty form key are skipped, so they never count as
                // duplicates.
                if (string.IsNullOrEmpty(menuepunkt.FormularSchluessel))
                    return;
                // A key that occurs three times is added to the duplicate list twice, so it
                // appears twice in the logged message.
                if (listeFormularSchluessel.Contains(menuepunkt.FormularSchluessel))
                    listeDoppelteFormularSchluessel.Add(menuepunkt.FormularSchluessel);
                else
                    listeFormularSchluessel.Add(menuepunkt.FormularSchluessel);
            }
            else
            {
                // Only leaves are checked. A parent's own FormularSchluessel is never compared.
                foreach (Menuepunkt item in menuepunkt.SubMenuepunkte)
                {
                    _FuegeFormularSchluesselDerListeHinzu(listeFormularSchluessel, listeDoppelteFormularSchluessel, item);
                }
            }
        }
    }
}
