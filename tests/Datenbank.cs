using System;
using System.Data;
using System.IO;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Tests
{
    /// <summary>
    /// Eine frische Datenbank des Stand-ins je Testklasse, in einem temporären Ordner (Einstellung
    /// "%IPOS_TESTDATEN%"), und die Serverparameter, die auf sie zeigen.
    /// </summary>
    public class Datenbank : IDisposable
    {
        /// <summary>
        /// One folder per test run, shared by all classes, so the log file collects the entries of
        /// every class.
        /// </summary>
        private static readonly string _Ordner = Path.Combine(Path.GetTempPath(), "ipos-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _Name = "test_" + Guid.NewGuid().ToString("N");

        static Datenbank()
        {
            // Set in the static constructor so the variable exists before any data access reads
            // it.
            Environment.SetEnvironmentVariable("IPOS_TESTDATEN", _Ordner);
        }

        public Datenbank()
        {
            Parameter = Fuer(1);
        }

        public ServerParameter Parameter { get; }

        public ServerParameter Fuer(int mandant)
        {
            // Editor 7 is the value the tests expect in editor columns and use as the current
            // user.
            return new ServerParameter { Mandant = mandant, Editor = 7, UserId = "tester", DbServer = "127.0.0.1", DbName = _Name };
        }

        /// <summary>
        /// Führt ein Statement ohne Parameter auf der Datenbank der Serverparameter aus (Testdaten).
        /// </summary>
        public static void Sql(ServerParameter parameter, string sql)
        {
            new AbfragenAusfuehrer().FuehreStatementAus(parameter, sql, new IDataParameter[0], CommandType.Text);
        }

        /// <summary>
        /// Der Inhalt der Logdatei des Testlaufs; gelesen, ohne das Schreiben anderer Testklassen zu sperren.
        /// </summary>
        public static string Log()
        {
            // FileShare.ReadWrite lets the log be read while other classes still have it open for
            // writing.
            using (var leser = new StreamReader(new FileStream(Path.Combine(_Ordner, "IPOS.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return leser.ReadToEnd();
            }
        }

        public void Dispose()
        {
            // The wildcard also removes companion files that share the database name.
            foreach (var datei in Directory.GetFiles(_Ordner, _Name + ".sqlite*"))
            {
                File.Delete(datei);
            }
        }
    }
}
