/*
 * Copies two template files, one .xlsm and one .json, from the "other" subfolder of a base
 * directory into the Windows temp directory under a unique name, and later deletes those copies
 * again. The base directory is read from the server options. KopiereEasyLimitDateien must run
 * first: it builds the unique name from the name part plus a fresh GUID and sets ELDateiName to
 * the full path of the copied .xlsm file. LoescheEasyLimitDateienImTempVerzeichnis derives the
 * unique name back from ELDateiName, so both calls must go to the same instance. Neither public
 * method throws; each returns a FehlerObjekt, and caught exceptions are logged with the user id
 * first.
 */
using System;
using Implementationen.Interfaces.Auswertung;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using ElvoNex;

namespace Implementationen.Auswertung
{
    /// <summary>
    /// Klasse mit Modulweiten Dateioperationen
    /// </summary>
    public class ELDateiOperationen: IELDateiOperationen
    {
        /// <summary>
        /// Both extensions are used for the source and the target names, and the delete path relies
        /// on the length of _ExcelExtension to strip it from the file name.
        /// </summary>
        private const string _ExcelExtension = ".xlsm";
        private const string _JsonExtension = ".json";
        /// <summary>
        /// Subfolder below the IPOS base directory that holds the template files.
        /// </summary>
        private const string _ReportUnterverzeichnis = "other";

        private readonly IOptiService _OptiImplementation;
        private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
        private readonly IDateiBasisOperationen _DateiBasisOperationen;
        /// <summary>
        /// Created lazily by _SetSpracheFuerResourcen, so it is null until a public method has
        /// passed its null check; the private methods read their error texts from it.
        /// </summary>
        private WinWaResourcenManager _ResourcenManager;
        /// <summary>
        /// Plain file name of the source templates without extension; it is also the prefix of
        /// every unique target name.
        /// </summary>
        private readonly string _Namesteil;
        private ServerParameter _ServerParameter;
        /// <summary>
        /// Name part followed by a GUID string, used as the target file name without extension; the
        /// delete path overwrites it with the value recovered from ELDateiName.
        /// </summary>
        private string _EindeutigerNamesTeil;
        private string _ELDateiName;
        /// <summary>
        /// Full path of the copied .xlsm file; it is only set after both copies succeed, and the
        /// delete path reads it.
        /// </summary>
        public string ELDateiName
        {
            get { return _ELDateiName; }
            protected set { _ELDateiName = value; }
        }

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public ELDateiOperationen() : this(
                "easy@limit 2.1 IPOS",
                new OptiImplementation(),
                new VerzeichnisBasisOperationen(),
                new DateiBasisOperationen()
           )
        { }

        /// <summary>
        /// Source of the unique suffix; derived classes can replace it with a fixed value to get
        /// predictable file names.
        /// </summary>
        protected Func<string> _HoleGuid = () => System.Guid.NewGuid().ToString();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="namesteil"></param>
        /// <param name="optiImplementation"></param>
        /// <param name="verzeichnisBasisOperationen"></param>
        /// <param name="dateiBasisOperationen"></param>
        public ELDateiOperationen(
            string namesteil,
            IOptiService optiImplementation,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
            IDateiBasisOperationen dateiBasisOperationen)
        {
            _Namesteil = namesteil;
            _OptiImplementation = optiImplementation;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
            _DateiBasisOperationen = dateiBasisOperationen;
        }

        /// <summary>
        /// Kopiert die easy@limit Dateien ins Tempverzeichnis
        /// Setzt ELDateiName auf den Dateinamen der Exceldatei
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <returns></returns>
        public FehlerObjekt KopiereEasyLimitDateien(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                return new FehlerObjekt("Keine Serverparameter uebergeben.", null, FehlerNummer.Unbekannt);
            }
            _ServerParameter = serverParameter;
            _SetSpracheFuerResourcen();
            // Cleared before copying so that a failed copy does not leave the path from an earlier
            // call on this instance.
            _ELDateiName = string.Empty;
            // Each call draws a new GUID, so repeated copies never overwrite each other: with the
            // default name part the target is "easy@limit 2.1 IPOS" followed by a 36-character
            // GUID and the extension.
            _EindeutigerNamesTeil = _Namesteil + _HoleGuid();
            return _KopiereEasyLimitdateienInDasTempVerzeichnis();
        }

        /// <summary>
        /// Löscht die easy@limit Dateien im Tempverzeichnis
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <returns></returns>
        public FehlerObjekt LoescheEasyLimitDateienImTempVerzeichnis(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                return new FehlerObjekt("Keine Serverparameter uebergeben.", null, FehlerNummer.Unbekannt);
            }
            _ServerParameter = serverParameter;
            // The culture is set for each call so the returned error texts match the caller's
            // language.
            _SetSpracheFuerResourcen();
            return _LoescheEasyLimitDateienImTempVerzeichnis();
        }

        //private methoden

        private FehlerObjekt _LoescheEasyLimitDateienImTempVerzeichnis()
        {
            try
            {
                var tempPfad = _VerzeichnisBasisOperationen.ErmittleWindowsTempVerzeichnis();
                if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(tempPfad))
                {
                    return new FehlerObjekt(_ResourcenManager["DasTempVerzeichnisIstNichtVorhanden"]);
                }

                //Namensteil ermitteln
                var excelDateiname = _DateiBasisOperationen.HoleFileInfo(_ELDateiName).Name;
                // Removes the five characters of ".xlsm", so "X.xlsm" yields "X"; this assumes the
                // stored name ends with that extension.
                _EindeutigerNamesTeil = excelDateiname.Substring(0, excelDateiname.Length - _ExcelExtension.Length);
                
                // Both files are deleted by the same unique base name, and a file that is already
                // gone is skipped.
                _LoescheDatei(tempPfad, _EindeutigerNamesTeil + _ExcelExtension);
                _LoescheDatei(tempPfad, _EindeutigerNamesTeil + _JsonExtension);
            }
            catch (Exception ex)
            {
                var userID = _ErmittelUserId();
                LogSchreiber.SchreibeException(ex, userID, "IPOS");
                return new FehlerObjekt(_ResourcenManager["FehlerBeiLoeschenDerELDateienImTempVerzeichnis"]);
            }

            // An empty FehlerObjekt signals success to the caller.
            return new FehlerObjekt();
        }

        /// <summary>
        /// The existence check means a second delete, or a delete after only one file was copied,
        /// does not fail.
        /// </summary>
        private void _LoescheDatei(string pfad, string datei)
        {
            var dateiName = _DateiBasisOperationen.FuegeZusammen(pfad, datei);
            if (_DateiBasisOperationen.ExistiertDieDatei(dateiName))
            {
                _DateiBasisOperationen.DateiLoeschen(dateiName);
            }
        }

        private FehlerObjekt _KopiereEasyLimitdateienInDasTempVerzeichnis()
        {
            try
            {
                //BasisVerzeichnis
                var basisPfad =
                    _OptiImplementation.HoleStringWert(_ServerParameter, (int)OptiNummer.IPOS_EXE_Pfad);
                // The base directory comes from option IPOS_EXE_Pfad; a missing or empty value
                // stops the copy before any file system access.
                if (string.IsNullOrEmpty(basisPfad))
                {
                    return
                        new FehlerObjekt(_ResourcenManager["DasIPOSBasisverzeichnisIstNichtInDenOptionen"]);
                }

                //TempPfad
                var tempPfad = _VerzeichnisBasisOperationen.ErmittleWindowsTempVerzeichnis();
                if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(tempPfad))
                {
                    return new FehlerObjekt(_ResourcenManager["DasTempVerzeichnisIstNichtVorhanden"]);
                }

                // The templates are expected in the "other" subfolder below the base directory,
                // and that folder must exist.
                basisPfad = _VerzeichnisBasisOperationen.Combine(basisPfad, _ReportUnterverzeichnis);
                if (!_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis(basisPfad))
                {
                    return new FehlerObjekt(_ResourcenManager["DasVerzeichnisMitDenELDateienIstNichtVorhanden"]);
                }

                // The .xlsm file is copied before the .json file; if the second copy throws, the
                // first copy remains in temp and ELDateiName stays empty.
                _Kopiere(basisPfad, tempPfad, _ExcelExtension);
                _Kopiere(basisPfad, tempPfad, _JsonExtension);

                // ELDateiName is only set here, after both copies succeeded, e.g. temp path plus
                // "easy@limit 2.1 IPOS<guid>.xlsm".
                _ELDateiName = _DateiBasisOperationen.FuegeZusammen(tempPfad, _EindeutigerNamesTeil + _ExcelExtension);
            }
            catch (Exception ex)
            {
                var userID = _ErmittelUserId();
                LogSchreiber.SchreibeException(ex, userID, "IPOS");
                return new FehlerObjekt(_ResourcenManager["FehlerBeimKopierenDerELDateienInsTempVerzeichnis"]);
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// The source keeps the plain name part while the target gets the unique one, e.g.
        /// "&lt;base&gt;\other\easy@limit 2.1 IPOS.json" becomes "&lt;temp&gt;\easy@limit 2.1
        /// IPOS&lt;guid&gt;.json".
        /// </summary>
        private void _Kopiere(string basispfad, string temppfad, string extension)
        {
            var quelle = _DateiBasisOperationen.FuegeZusammen(basispfad, _Namesteil + extension);
            var ziel = _DateiBasisOperationen.FuegeZusammen(temppfad, _EindeutigerNamesTeil + extension);
            _DateiBasisOperationen.DateiKopieren(quelle, ziel);
        }

        private string _ErmittelUserId()
        {
            // Falls back to "User" for the log entry when no server parameters have been stored
            // yet.
            return _ServerParameter != null ? _ServerParameter.UserId : "User";
        }
        
        /// <summary>
        /// The manager is created once per instance and reused, but its culture is switched on
        /// every call.
        /// </summary>
        private void _SetSpracheFuerResourcen()
        {
            if (_ResourcenManager == null)
            {
                _ResourcenManager = new WinWaResourcenManager();
            }
            if (_ServerParameter != null)
            {
                _ResourcenManager.SetzeKulturAusSprache(_ServerParameter.Sprache);
            }

        }
    }
}
