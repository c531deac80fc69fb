using ElvoNex;
using GlobaleDefinitionen;
using System;
using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Erstellt den Dateinamen und den Full-Path des Dateinamen für den Gutschein-Export
    /// </summary>
    /// <seealso cref="Implementationen.IGutscheinExportDateinamenErsteller" />
    public class GutscheinExportDateinamenErsteller : IGutscheinExportDateinamenErsteller
    {
        private readonly IOptiService _OptiService;

        /// <summary>
        /// Initializes a new instance of the <see cref="GutscheinExportDateinamenErsteller"/> class.
        /// </summary>
        public GutscheinExportDateinamenErsteller()
            : this(new OptiImplementation())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GutscheinExportDateinamenErsteller"/> class.
        /// </summary>
        public GutscheinExportDateinamenErsteller(IOptiService optiService)
        {
            _OptiService = optiService;
        }

        /// <summary>
        /// Erstelle den Dateinamen
        /// </summary>
        /// <param name="parameter">Der Server Parameter.</param>
        /// <returns>Der Dateinamen mit dem absoluten Pfad</returns>
        public string Erstelle(ServerParameter parameter)
        {
            // Every error is logged and turned into an empty string, so an empty return means no
            // file name could be built.
            try
            {
                return _Erstelle(parameter);
            }
            catch(Exception exception)
            {
                LogSchreiber.SchreibeException(LogLevel.Fehler, exception, parameter.UserId, nameof(GutscheinExportDateinamenErsteller));
            }
            return String.Empty;
        }

        /// <summary>
        /// Erstelle den Dateinamen
        /// </summary>
        /// <param name="parameter">Der Server Parameter.</param>
        /// <returns>Der Dateinamen mit dem absoluten Pfad</returns>
        private string _Erstelle(ServerParameter parameter)
        {
            var exportPfad = _ErmittleDenExportPfad(parameter);
            // Example: if the option holds "D:\Transfer", the result is
            // "D:\Transfer\Gutschein\Gutscheine.csv".
            return Path.Combine(exportPfad, "Gutscheine.csv");
        }
        private string _ErmittleDenExportPfad(ServerParameter parameter)
        {
            // The export path is read from option 5002 with an empty default, so a missing option
            // and an empty option are handled the same way.
            var exportPfad = _OptiService.HoleStringWertMitDefault(parameter, 5002, string.Empty);
            // Throwing here stops a relative path such as "Gutschein\Gutscheine.csv" from being
            // returned. Erstelle logs the exception and returns an empty string.
            if (String.IsNullOrEmpty(exportPfad))
            {
                throw new InvalidDataException("Der Transferpfad konnte nicht ermittelt werden.");
            }
            return Path.Combine(exportPfad, "Gutschein");
        }
    }
}
