/*
 * Builds the full path of the item group export file. It reads a transfer path from option 5002
 * through the options service, adds a Warengruppen folder, then adds the file name
 * Warengruppen.csv.
 */
using System;
using System.IO;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class WarengruppeExportDateinamenErsteller : IWarengruppeExportDateinamenErsteller
    {
        private readonly IOptiService _OptiService;

        public WarengruppeExportDateinamenErsteller()
            : this(new OptiImplementation())
        { }

        public WarengruppeExportDateinamenErsteller(IOptiService optiService)
        {
            _OptiService = optiService;
        }

        public string Erstelle(ServerParameter parameter)
        {
            try
            {
                // Any failure, including a missing path, is logged and returned as an empty string
                // instead of an exception.
                return _Erstelle(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(LogLevel.Fehler, ex, parameter.UserId, "WarengruppeExportDateinamenErsteller");
                return string.Empty;
            }
        }

        private string _Erstelle(ServerParameter parameter)
        {
            string exportPfad = _ErmittleDenExportPfad(parameter);
            return Path.Combine(exportPfad, "Warengruppen.csv");
        }

        private string _ErmittleDenExportPfad(ServerParameter parameter)
        {
            // The empty default sends a missing option into the check below. Example: a path T
            // becomes T\Warengruppen, and Erstelle then adds \Warengruppen.csv, with Windows
            // separators.
            string pfad = _OptiService.HoleStringWertMitDefault(parameter, 5002, string.Empty);
            if (string.IsNullOrEmpty(pfad))
            {
                throw new InvalidDataException("Der Transferpfad konnte nicht ermittelt werden.");
            }

            return Path.Combine(pfad, "Warengruppen");
        }
    }
}
