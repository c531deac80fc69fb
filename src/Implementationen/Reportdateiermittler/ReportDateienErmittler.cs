/*
 * Locates and manages label report files. The base directory comes from the IPOS_EXE_Pfad option
 * plus "Etiketten" and must already exist. The working directory is that base plus "IPOS". When
 * the working directory is missing, listing or copying creates it and fills it with the base files
 * matching the pattern. EtikettenPfad only reports the path, returning null when the directory
 * does not exist. Public entry points log failures under "IPOS" and return an empty list or a
 * FehlerObjekt instead of throwing; EtikettenPfad, NameOhneErweiterung and the file-existence
 * check in Loesche sit outside those handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElvoNex;

using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

using WinWa.IO;

namespace Implementationen
{
	public class ReportDateienErmittler : IReportDateienErmittler
	{
		private readonly IOptiService _OptiService;

		private readonly IWinWaFileSystem _FileSystem;

		public ReportDateienErmittler()
			: this(new OptiImplementation(), new WinWaFileSystem())
		{
		}

		/// <summary>
		/// All file access goes through IWinWaFileSystem, so tests can pass a substitute file
		/// system.
		/// </summary>
		public ReportDateienErmittler(IOptiService optiService, IWinWaFileSystem fileSystem)
		{
			_OptiService = optiService;
			_FileSystem = fileSystem;
		}

		public IList<string> HoleEtikettenOhneEndung(ServerParameter serverparameter, string dateimuster)
		{
			try
			{
				// Any exception is logged and turned into an empty list, so callers cannot tell a
				// failure from a directory without matching files.
				return _HoleEtikettenOhneEndung(serverparameter, dateimuster);
			}
			catch (Exception ex)
			{
				LogSchreiber.SchreibeException(ex, serverparameter.UserId, "IPOS");
				return new List<string>();
			}
		}

		private IList<string> _HoleEtikettenOhneEndung(ServerParameter serverparameter, string dateimuster)
		{
			var etikettenPfad = _ErmittleVerzeichnisUndKopiereDieEtiketten(serverparameter, dateimuster);
			if (etikettenPfad == null)
			{
				return new List<string>();
			}

			var directoryHelper = _FileSystem.Directory();
			// Matches the pattern against the IPOS directory, not the base, and returns the names
			// without their extensions.
			var reportFiles = directoryHelper.GetFilenames(
				directory: etikettenPfad, 
				searchPattern: dateimuster, 
				includeExtension: false);

			return reportFiles;
		}

		public string EtikettenPfad(ServerParameter serverParameter)
		{
			var basisPfad = _ErmittleBasispfadFuerEtiketten(serverParameter);
			if (basisPfad.IsNullOrWhiteSpace())
			{
				return null;
			}

			var etikettenPath = _FileSystem.Path().Combine(basisPfad, "IPOS");
			if (!_FileSystem.Directory().Exists(etikettenPath))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.Warn, 
					string.Format("Der Pfad {0} existiert nicht.", etikettenPath), 
					serverParameter.UserId, 
					"IPOS");
				return null;
			}

			return etikettenPath;
		}

		/// <summary>
		/// Returns null, after writing a warning log entry, when the option is blank or
		/// "&lt;option&gt;\Etiketten" does not exist.
		/// </summary>
		private string _ErmittleBasispfadFuerEtiketten(ServerParameter serverParameter)
		{
			var extendedBasisPath = _OptiService.HoleStringWert(serverParameter, (int)OptiNummer.IPOS_EXE_Pfad);
			if (extendedBasisPath.IsNullOrWhiteSpace())
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.Warn,
					"IposBasisPfad in Optionen nicht festgelegt.",
					serverParameter.UserId,
					"IPOS");
				return null;
			}

			extendedBasisPath = _FileSystem.Path().Combine(extendedBasisPath, "Etiketten");
			if (!_FileSystem.Directory().Exists(extendedBasisPath))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.Warn, 
					string.Format("Der Pfad {0} existiert nicht.", extendedBasisPath), 
					serverParameter.UserId, 
					"IPOS");
				return null;
			}

			return extendedBasisPath;
		}

		public FehlerObjekt Loesche(ServerParameter serverParameter, string report)
		{
			var result = new FehlerObjekt();

			// A report that does not exist counts as success and returns an empty FehlerObjekt.
			if (!_FileSystem.File().Exists(report))
			{
				return result;
			}

			try
			{
				_FileSystem.File().Delete(report);
				return result;
			}
			catch (Exception ex)
			{
				LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
				// The error text shows only the file name, while the logged exception holds the
				// details.
				return new FehlerObjekt(fehler: string.Format("Die Datei '{0}' kann nicht gelöscht werden.", _FileSystem.File().Name(report)));
			}
		}

		public string NameOhneErweiterung(string report)
		{
			return _FileSystem.File().NameWithoutExtension(report);
		}

		private string _ErmittleVerzeichnisUndKopiereDieEtiketten(ServerParameter parameter, string dateimuster)
		{
			var basisPfadFuerEtiketten = _ErmittleBasispfadFuerEtiketten(parameter);
			if (String.IsNullOrWhiteSpace(basisPfadFuerEtiketten))
			{
				return null;
			}

			var etikettenPfad = _FileSystem.Path().Combine(basisPfadFuerEtiketten, "IPOS");

			// If the IPOS directory already exists, nothing is copied, so files added to the base
			// directory later do not reach it through this method.
			if (_FileSystem.Directory().Exists(etikettenPfad))
			{
				return etikettenPfad;
			}

			_ErstelleVerzeichnisFuer(etikettenPfad);
			_KopiereReports(basisPfadFuerEtiketten, etikettenPfad, dateimuster);

			return etikettenPfad;
		}

		private void _ErstelleVerzeichnisFuer(string etikettenPfad)
		{
			_FileSystem.Directory().CreateDirectory(etikettenPfad);
		}

		private void _KopiereReports(string basisPfad, string etikettenPfad, string dateimuster)
		{
			var dateinamen = _FileSystem.Directory().GetFilenames(basisPfad, dateimuster, includeExtension: true);

			if (!dateinamen.Any())
			{
				return;
			}

			var pathHelper = _FileSystem.Path();
			var fileHelper = _FileSystem.File();

			string quelle, ziel;
			foreach (var dateiname in dateinamen)
			{
				quelle = pathHelper.Combine(basisPfad, dateiname);
				ziel = pathHelper.Combine(etikettenPfad, dateiname);
				// With overwrite set to false, an existing target file is not replaced.
				fileHelper.Copy(quelle, ziel, overwrite: false);
			}
		}

		public FehlerObjekt KopiereDieEtiketten(ServerParameter parameter, string dateimuster)
		{
			var result = new FehlerObjekt();
			try
			{
				// The returned path is ignored, so a missing base directory returns an empty
				// FehlerObjekt, just like a successful copy.
				_ErmittleVerzeichnisUndKopiereDieEtiketten(parameter, dateimuster);
				return result;
			}
			catch (Exception ex)
			{
				LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
				return new FehlerObjekt(fehler: "Fehler beim Kopieren der SeppVision-Etiketten.");
			}
		}
	}
}
