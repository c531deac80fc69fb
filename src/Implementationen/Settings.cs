using System.Configuration;

namespace Implementationen
{
    /// <summary>
    /// Die Einstellungen des Servers aus der App.config.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Der Datenbankserver mit den Tabellen des Servers (etwa der Serverregistrierung dbo.isvr),
        /// in der Standarddatenbank der Anmeldung.
        /// </summary>
        public static string DefaultDb
        {
            get { return ConfigurationManager.AppSettings["DefaultDb"]; }
        }
    }
}
