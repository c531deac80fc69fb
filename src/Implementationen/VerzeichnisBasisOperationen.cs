/*
 * Implements IVerzeichnisBasisOperationen by passing each call straight to System.IO's Path and
 * Directory.
 */
using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Die Verzeichnisoperationen über System.IO.
    /// </summary>
    public class VerzeichnisBasisOperationen : IVerzeichnisBasisOperationen
    {
        public string ErmittleWindowsTempVerzeichnis()
        {
            // Path.GetTempPath takes the temp folder from the environment, and its result ends
            // with a directory separator.
            return Path.GetTempPath();
        }

        public bool ExistiertDasVerzeichnis(string verzeichnis)
        {
            return Directory.Exists(verzeichnis);
        }

        public string Combine(string pfad, string unterverzeichnis)
        {
            return Path.Combine(pfad, unterverzeichnis);
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and does nothing for an
        /// existing folder, so the Exists check only saves a call.
        /// </summary>
        public void PruefeUndErstelleVerzeichnisse(string verzeichnis)
        {
            if (!Directory.Exists(verzeichnis))
            {
                Directory.CreateDirectory(verzeichnis);
            }
        }
    }
}
