using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Löscht die alten Transfers des Mandanten über die Stored Procedure; erfolgreich ohne Buchungsfehler.
    /// </summary>
    public class AlteTransfersLoeschenAusfuehrer : ITaskAusfuehrer
    {
        public void FuehreAus(Task task, ServerParameter parameter)
        {
            var ergebnis = new SpAusfuehrerFabrik<IBuchungsparameter, Buchungsergebnis>().ErzeugeFuer(new Buchungsergebnis()).Execute(parameter, null);
            // Counts as success only when the result reports no booking errors; only then is the
            // task's last run date recorded.
            ExportErfolgreich = !ergebnis.Buchungsfehler.HatFehler();
        }

        public bool ExportErfolgreich { get; private set; }
    }
}
