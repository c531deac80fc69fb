/*
 * Appends text entries to IPOS.log. Both SchreibeException overloads and the FehlerObjekt helper
 * end in SchreibeLogEintrag. That method works out the folder again on every call, formats one
 * entry and appends it while holding a static lock.
 */
using System;
using System.Configuration;
using System.IO;
using GlobaleDefinitionen;

namespace ElvoNex
{
    /// <summary>
    /// Schreibt Logeinträge in die Datei IPOS.log im Verzeichnis der Einstellung "LogVerzeichnis".
    /// </summary>
    public static class LogSchreiber
    {
        /// <summary>
        /// Serialises directory creation and appends between threads of this process.
        /// </summary>
        private static readonly object _Sperre = new object();

        public static void SchreibeException(Exception exception, string userId, string programmId = null)
        {
            SchreibeLogEintrag(LogLevel.Error, exception.Message, userId, programmId, exception);
        }

        public static void SchreibeException(LogLevel logLevel, Exception exception, string userId, string programmId)
        {
            SchreibeLogEintrag(logLevel, exception.Message, userId, programmId, exception);
        }

        public static void SchreibeLogEintrag(LogLevel logLevel, string meldung, string userId = null, string programmId = null, Exception exception = null)
        {
            // Expands environment variables in the LogVerzeichnis setting; a missing setting
            // becomes an empty string.
            var verzeichnis = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["LogVerzeichnis"] ?? string.Empty);
            if (string.IsNullOrEmpty(verzeichnis))
            {
                // An empty setting falls back to the user's temp folder.
                verzeichnis = Path.GetTempPath();
            }
            // A relative folder is resolved under the application base directory. An absolute one,
            // including the temp path, is kept as is, because Path.Combine drops the first part.
            verzeichnis = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, verzeichnis);
            // The entry holds a timestamp to milliseconds, the level name, the program id in
            // brackets, the user and the message. A given exception's full ToString follows on a
            // new line.
            var eintrag = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {logLevel} [{programmId}] {userId}: {meldung}{(exception == null ? string.Empty : Environment.NewLine + exception)}{Environment.NewLine}";
            lock (_Sperre)
            {
                // Runs inside the lock on every call; it does nothing when the folder already
                // exists.
                Directory.CreateDirectory(verzeichnis);
                File.AppendAllText(Path.Combine(verzeichnis, "IPOS.log"), eintrag);
            }
        }

        public static FehlerObjekt SchreibeLogEintragUndGebeFehlerObjektZurueck(ServerParameter parameter, FehlerObjekt fehlerObjekt)
        {
            // Writes one Error entry per message under program id IPOS; a null parameter leaves
            // the user empty. The same object is returned.
            foreach (var fehler in fehlerObjekt.Fehlermeldungen)
            {
                SchreibeLogEintrag(LogLevel.Error, fehler.Fehlermeldung, parameter?.UserId, "IPOS");
            }
            return fehlerObjekt;
        }
    }
}
