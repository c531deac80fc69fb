using System.Collections.Generic;
using System.Linq;

namespace WinWa.IO
{
    public class WinWaDirectory
    {
        public bool Exists(string directory)
        {
            return System.IO.Directory.Exists(directory);
        }

        public void CreateDirectory(string directory)
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        /// <summary>
        /// Die Namen (ohne Pfad) der Dateien des Verzeichnisses, die dem Muster entsprechen, auf Wunsch ohne Endung.
        /// </summary>
        public IList<string> GetFilenames(string directory, string searchPattern, bool includeExtension)
        {
            // Directory.GetFiles searches the top folder only, not subfolders. A missing directory
            // throws DirectoryNotFoundException.
            return System.IO.Directory.GetFiles(directory, searchPattern)
                .Select(x => includeExtension ? System.IO.Path.GetFileName(x) : System.IO.Path.GetFileNameWithoutExtension(x)).ToList();
        }
    }
}
