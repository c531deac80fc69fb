using System.Globalization;
using System.Resources;

namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Liest die deutschen Texte aus Resourcen.resx über ihren Schlüssel; fehlt ein Schlüssel, ist der Text der Schlüssel.
    /// </summary>
    public class WinWaResourcenManager : IWinWaResourcenManager
    {
        private static readonly ResourceManager _ResourceManager =
            new ResourceManager("ElvoNex.Resourcen.Resourcen", typeof(WinWaResourcenManager).Assembly);

        /// <summary>
        /// Der Manager für die Sprache eines Benutzers; die Texte gibt es nur auf Deutsch.
        /// </summary>
        public static WinWaResourcenManager ErstelleResourcenManager(string sprache)
        {
            return new WinWaResourcenManager();
        }

        /// <summary>
        /// Die Sprache, die zuletzt gesetzt wurde.
        /// </summary>
        public string AktuelleSprache { get; private set; }

        /// <summary>
        /// Merkt sich die Sprache des Benutzers; die Texte bleiben deutsch.
        /// </summary>
        public void SetzeKulturAusSprache(string sprache)
        {
            AktuelleSprache = sprache;
        }

        public string this[string schluessel]
        {
            get { return _ResourceManager.GetString(schluessel, CultureInfo.InvariantCulture) ?? schluessel; }
        }
    }
}
