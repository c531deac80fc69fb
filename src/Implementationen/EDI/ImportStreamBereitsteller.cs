using System.IO;
using System.Text;
using ElvoNex.Resourcen;
using Implementationen.EDI;
namespace Implementationen
{
    /// <summary>
    /// Diese Klasse bietet Methoden zum Erhalt eines StreamReader.
    /// </summary>
    public class ImportStreamBereitsteller : IImportStreamBereitsteller
    {
        /// <summary>
        /// Die zu verwendenden Datei-Operationen.
        /// </summary>
        private readonly IDateiBasisOperationen _DateiBasisOperationen;

        /// <summary>
        /// Initialisiert eine neue Instanz des ImportStreamBereitsteller.
        /// </summary>
        public ImportStreamBereitsteller()
        {
            // The parameterless constructor obtains the file operations from ObjektFabrik; the
            // other constructor uses whatever instance the caller passes.
            this._DateiBasisOperationen = ObjektFabrik.Erzeuge<IDateiBasisOperationen>();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz des ImportStreamBereitsteller.
        /// </summary>
        /// <param name="dateiBasisOperationen">die zu verwendenden Datei-Operationen.</param>
        public ImportStreamBereitsteller(IDateiBasisOperationen dateiBasisOperationen)
        {
            this._DateiBasisOperationen = dateiBasisOperationen;
        }

        /// <summary>
        /// Öffnet eine Datei zur Verarbeitung.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <param name="encoding">Die zu verwendende Kodierung.</param>
        /// <returns>Der für die Datei verwendete StreamReader.</returns>
        public TextReader OeffneDatei(string dateiname, Encoding encoding = null)
        {
            // The name is checked before existence, so a null or empty name raises
            // ArgumentException and never reaches ExistiertDieDatei.
            this._WurdeDerDateinameAngegeben(dateiname);
            this._IstDieDateiVorhanden(dateiname);
            // The caller owns the returned reader and must dispose it to release the file handle.
            return _ErzeugeStringReader(dateiname, encoding);
        }

        /// <summary>
        /// Erzeugt den StreamReader.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <param name="encoding">Die zu verwendende Kodierung.</param>
        /// <returns>Der für die Datei verwendete StreamReader.</returns>
        private static TextReader _ErzeugeStringReader(string dateiname, Encoding encoding)
        {
            // A given encoding is used by StreamReader, which still honours a byte order mark in
            // the file.
            if (encoding != null)
            {
                return new StreamReader(dateiname, encoding);
            }
            // Without an encoding, File.OpenText reads the file as UTF-8.
            return File.OpenText(dateiname);
        }

        /// <summary>
        /// Prüft, ob der Dateiname angegeben wurde.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <exception cref="System.ArgumentException">Wenn kein Dateiname angegeben wurde.</exception>
        private void _WurdeDerDateinameAngegeben(string dateiname)
        {
            if (string.IsNullOrEmpty(dateiname))
            {
                throw new System.ArgumentException(StaticsResourcen.Resourcen["DerDateinameWurdeNichtAngegeben"]);
            }
        }

        /// <summary>
        /// Prüft, ob die Datei vorhanden ist.
        /// </summary>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <exception cref="System.IO.FileNotFoundException">Wenn die Datei nicht vorhanden ist.</exception>
        private void _IstDieDateiVorhanden(string dateiname)
        {
            if (!this._DateiBasisOperationen.ExistiertDieDatei(dateiname))
            {
                throw new FileNotFoundException(StaticsResourcen.Resourcen["DieDateiIstNichtVorhanden"]);
            }
        }
    }
}
