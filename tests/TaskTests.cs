/*
 * Tests TaskImplementation: saving, changing and deleting a tenant's task rows, and
 * FuehreAktiveTasksAusFuer, which runs the tenant's tasks. Helpers build new Task objects, read
 * back task_letzteausfuehrung, seed dbo.trfs rows that are a given number of days old, and list
 * the trfs keys that remain. AlteTransfersLoeschen is checked by which trfs rows survive, and the
 * other kinds are checked by lines in the fixture log. The last test runs the executor on its own
 * thread and ends it by deactivating the repeating task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GlobaleDefinitionen;
using Xunit;
using Task = GlobaleDefinitionen.Task;

namespace Implementationen.Tests
{
    /// <summary>
    /// Die Taskliste und das Ausführen der Tasks durch die Ausführer ihrer Art: das eigene Löschen alter Transfers über die
    /// Stored Procedure, die übrigen Arten über den Stand-in der Zusatzmodule. Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class TaskTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;

        public TaskTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        /// <summary>
        /// Sets the number and name from the enum value and marks the task as Neu, so it can be
        /// saved as a new row.
        /// </summary>
        private static Task Neu(Tasks art, bool aktiv, bool wiederholen = false)
        {
            return new Task { task_vorgang = (short) art, task_vorgang_name = art.ToString(), task_aktiv = aktiv, task_wiederholen = wiederholen, Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Single throws unless the tenant has exactly one task of this kind, so call this only
        /// after the list has been saved.
        /// </summary>
        private static DateTime? LetzteAusfuehrung(ServerParameter parameter, Tasks art)
        {
            return new TaskImplementation().HoleAlle(parameter).Single(x => x.task_vorgang == (short) art).task_letzteausfuehrung;
        }

        /// <summary>
        /// Keys are numbered from 1 in argument order. For example, Transfers(p, 400, 10) gives key
        /// 1 dated 400 days ago and key 2 dated 10 days ago.
        /// </summary>
        private static void Transfers(ServerParameter parameter, params int[] tageAlt)
        {
            for (var i = 0; i < tageAlt.Length; i++)
            {
                Datenbank.Sql(parameter, $"INSERT INTO dbo.trfs (trfs_mandant, trfs_key_trfs, trfs_datum) VALUES ({parameter.Mandant}, {i + 1}, '{DateTime.Now.AddDays(-tageAlt[i]):yyyy-MM-dd HH:mm:ss}')");
            }
        }

        /// <summary>
        /// Returns the tenant's remaining keys in ascending order joined by commas, or an empty
        /// string when none remain.
        /// </summary>
        private static string TransferSchluessel(ServerParameter parameter)
        {
            var schluessel = new List<string>();
            using (var reader = new ElvoNex.Datenzugriff.AbfragenAusfuehrer().ErstelleReader(parameter, $"SELECT trfs_key_trfs FROM dbo.trfs WHERE trfs_mandant = {parameter.Mandant} ORDER BY trfs_key_trfs", new System.Data.IDataParameter[0], System.Data.CommandType.Text))
            {
                while (reader.Read())
                {
                    schluessel.Add(reader.GetValue(0).ToString());
                }
            }
            return string.Join(",", schluessel);
        }

        [Fact]
        public void TasklisteWirdGespeichertGeaendertUndGeloescht()
        {
            var parameter = _Datenbank.Fuer(218);
            var service = new TaskImplementation();
            Assert.False(service.SpeichereListe(parameter, new List<Task> { Neu(Tasks.AmazonExport, true), Neu(Tasks.AlteTransfersLoeschen, true), Neu(Tasks.EDIExport, false) }).HatFehler());
            var geaendert = service.HoleAlle(parameter).Single(x => x.task_vorgang == (short) Tasks.AmazonExport);
            geaendert.task_aktiv = false;
            geaendert.task_wiederholen = true;
            geaendert.Status = ElementStatus.Geaendert;
            Assert.False(service.Speichere(parameter, geaendert).HatFehler());
            var edi = service.HoleAlle(parameter).Single(x => x.task_vorgang == (short) Tasks.EDIExport);
            edi.Status = ElementStatus.Geloescht;
            Assert.False(service.Loesche(parameter, edi).HatFehler());

            var tasks = service.HoleAlle(parameter).OrderBy(x => x.task_vorgang).ToList();
            // Sorting by task_vorgang puts AmazonExport first. The changed flags are kept and
            // EDIExport is gone.
            Assert.Equal(new[] { "AmazonExport False True", "AlteTransfersLoeschen True False" }, tasks.Select(x => $"{x.task_vorgang_name} {x.task_aktiv} {x.task_wiederholen}"));
            // A second AmazonExport row for the same tenant breaks a UNIQUE constraint. It comes
            // back as DatenbankFehler and is not thrown.
            var doppelt = service.Speichere(parameter, Neu(Tasks.AmazonExport, true));
            Assert.Equal(FehlerNummer.DatenbankFehler, doppelt.Fehlermeldungen.Single().Fehlernummer);
            Assert.Contains("UNIQUE", doppelt.Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void AktiveTasksLaufenEinmalDurchDenAusfuehrerIhrerArt()
        {
            var parameter = _Datenbank.Fuer(219);
            Assert.Throws<ArgumentNullException>(() => new TaskImplementation().FuehreAktiveTasksAusFuer(null, 0));
            var ungueltig = Neu(Tasks.AmazonExport, true);
            // Number 99 matches no task kind. Its failure is logged, and the run still reaches
            // AmazonExport, whose line must come before the error in the log.
            ungueltig.task_vorgang = 99;
            ungueltig.task_vorgang_name = "Unbekannt";
            new TaskImplementation().SpeichereListe(parameter, new List<Task> { Neu(Tasks.AlteTransfersLoeschen, true), ungueltig, Neu(Tasks.AmazonExport, true), Neu(Tasks.EDIExport, false) });
            // After the run only key 2, the 10-day-old transfer, is left.
            Transfers(parameter, 400, 10);

            new TaskImplementation().FuehreAktiveTasksAusFuer(parameter, 0);

            Assert.Equal(DateTime.Today, LetzteAusfuehrung(parameter, Tasks.AlteTransfersLoeschen)?.Date);
            // The OnlineShops module is absent, so AmazonExport is only logged and keeps a null
            // last run.
            Assert.Null(LetzteAusfuehrung(parameter, Tasks.AmazonExport));
            Assert.Equal("2", TransferSchluessel(parameter));
            var log = Datenbank.Log();
            var modul = log.IndexOf("Modul OnlineShops, Task 23 AmazonExport, Mandant 219: Modul nicht vorhanden, nichts ausgeführt.", StringComparison.Ordinal);
            Assert.InRange(modul, 0, log.IndexOf("Fehler im TaskAusfuehrer. Task: 99 Unbekannt", StringComparison.Ordinal));
            // EDIExport is inactive and is not touched at all.
            Assert.DoesNotContain("Task 20 EDIExport, Mandant 219", log);
        }

        [Fact]
        public void EinTaskLaeuftAufAnforderungAuchWennErNichtAktivIst()
        {
            var parameter = _Datenbank.Fuer(220);
            var anderer = _Datenbank.Fuer(221);
            // AlteTransfersLoeschen is inactive but is requested by its number below.
            // ExportArtikel is active, yet it writes no log line for tenant 220.
            new TaskImplementation().SpeichereListe(parameter, new List<Task> { Neu(Tasks.AlteTransfersLoeschen, false), Neu(Tasks.ExportArtikel, true) });
            // Keys 1 (366 days) and 3 (800 days) are deleted and key 2 (364 days) stays, so the
            // cutoff lies between 364 and 366 days.
            Transfers(parameter, 366, 364, 800);
            // Tenant 221's 500-day-old row survives, so the deletion is limited to the tenant
            // being run.
            Transfers(anderer, 500);

            new TaskImplementation().FuehreAktiveTasksAusFuer(parameter, (int) Tasks.AlteTransfersLoeschen);

            Assert.Equal(DateTime.Today, LetzteAusfuehrung(parameter, Tasks.AlteTransfersLoeschen)?.Date);
            Assert.Equal("2", TransferSchluessel(parameter));
            Assert.Equal("1", TransferSchluessel(anderer));
            Assert.DoesNotContain("Mandant 220:", Datenbank.Log());
        }

        [Fact]
        public void WiederholendeTasksLaufenBisSieNichtMehrAktivSind()
        {
            var parameter = _Datenbank.Fuer(222);
            var service = new TaskImplementation();
            service.SpeichereListe(parameter, new List<Task> { Neu(Tasks.AlteTransfersLoeschen, true, true), Neu(Tasks.AmazonExport, true) });
            // With an active repeating task the call does not return, so it runs on its own
            // thread.
            var lauf = new Thread(() => new TaskImplementation().FuehreAktiveTasksAusFuer(parameter, 0));
            lauf.Start();
            void WarteAufAusfuehrung()
            {
                // Polls up to 50 times every 100 ms, about five seconds in total.
                for (var i = 0; i < 50 && LetzteAusfuehrung(parameter, Tasks.AlteTransfersLoeschen) == null; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.NotNull(LetzteAusfuehrung(parameter, Tasks.AlteTransfersLoeschen));
            }
            WarteAufAusfuehrung();
            // Clearing the timestamp and waiting again proves a second pass while the thread is
            // still running.
            Datenbank.Sql(parameter, "UPDATE dbo.task SET task_letzteausfuehrung = NULL");
            WarteAufAusfuehrung();
            Assert.True(lauf.IsAlive);

            var task = service.HoleAlle(parameter).Single(x => x.task_vorgang == (short) Tasks.AlteTransfersLoeschen);
            // Deactivating the repeating task lets the loop end, and Join must succeed within five
            // seconds.
            task.task_aktiv = false;
            task.Status = ElementStatus.Geaendert;
            service.Speichere(parameter, task);
            Assert.True(lauf.Join(5000));
            // AmazonExport does not repeat and is logged exactly once, even though the repeating
            // task ran several times.
            Assert.Single(Regex.Matches(Datenbank.Log(), "Task 23 AmazonExport, Mandant 222:"));
        }
    }
}
