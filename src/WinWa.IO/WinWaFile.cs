/*
 * Exposes a few System.IO file operations as instance methods, so that WinWaFileSystem can hand
 * them out as one object.
 */
namespace WinWa.IO
{
    public class WinWaFile
    {
        public bool Exists(string file)
        {
            return System.IO.File.Exists(file);
        }

        public void Delete(string file)
        {
            System.IO.File.Delete(file);
        }

        /// <summary>
        /// With overwrite false, an existing destination makes File.Copy throw an IOException.
        /// </summary>
        public void Copy(string source, string destination, bool overwrite)
        {
            System.IO.File.Copy(source, destination, overwrite);
        }

        public string Name(string file)
        {
            return System.IO.Path.GetFileName(file);
        }

        /// <summary>
        /// Removes the directory and only the last extension: "a/b.tar.gz" gives "b.tar".
        /// </summary>
        public string NameWithoutExtension(string file)
        {
            return System.IO.Path.GetFileNameWithoutExtension(file);
        }
    }
}
