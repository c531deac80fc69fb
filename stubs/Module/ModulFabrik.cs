// Stand-in for the add-on modules that carry 57 of the task kinds (EDI, web services, sales export, customer import,
// sales monitor, catalogue retrieval, article management, online shops, export, import). They talk to outside
// parties and are not to be had. Each module's factory here hands out, for any task kind, an executor that does no
// outside work: it writes one log entry and reports that nothing was exported. The module is named by the class.
using ElvoNex;
using GlobaleDefinitionen;
using Implementationen;

namespace Module.StandIn
{
    public class ModulFabrik : GlobaleDefinitionen.Fabriken.ArtikelverwaltungFabrik
    {
        public override T Erzeuge<T>(Tasks task)
        {
            return (T) (object) new Ausfuehrer(GetType().Name.Replace("Fabrik", string.Empty));
        }

        private sealed class Ausfuehrer : ITaskAusfuehrer
        {
            private readonly string _Modul;

            public Ausfuehrer(string modul)
            {
                _Modul = modul;
            }

            public void FuehreAus(Task task, ServerParameter parameter)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warning, string.Format("Modul {0}, Task {1} {2}, Mandant {3}: Modul nicht vorhanden, nichts ausgeführt.",
                    _Modul, task.task_vorgang, task.task_vorgang_name, parameter.Mandant), parameter.UserId, "TaskAusfuehrer");
            }

            public bool ExportErfolgreich
            {
                get { return false; }
            }
        }
    }

    public class EdiFabrik : ModulFabrik { }
    public class WebServiceFabrik : ModulFabrik { }
    public class UmsatzExportFabrik : ModulFabrik { }
    public class KundenimportFabrik : ModulFabrik { }
    public class SalesMonitorFabrik : ModulFabrik { }
    public class KatalogabrufFabrik : ModulFabrik { }
    public class ArtikelverwaltungFabrik : ModulFabrik { }
    public class OnlineShopsFabrik : ModulFabrik { }
    public class ExportFabrik : ModulFabrik { }
    public class ImportFabrik : ModulFabrik { }
}
