/*
 * Wraps the static System.IO file calls behind IDateiBasisOperationen, so callers depend on the
 * interface and not on File and Path.
 */
using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Die Dateioperationen über System.IO.
    /// </summary>
    public class DateiBasisOperationen : IDateiBasisOperationen
    {
        public FileInfo HoleFileInfo(string dateiname)
        {
            return new FileInfo(dateiname);
        }

        public string FuegeZusammen(string pfad, string datei)
        {
            // Path.Combine returns datei alone when datei is a rooted path.
            return Path.Combine(pfad, datei);
        }

        public bool ExistiertDieDatei(string dateiname)
        {
            return File.Exists(dateiname);
        }

        public void DateiLoeschen(string dateiname)
        {
            // File.Delete does not throw when the file itself is missing.
            File.Delete(dateiname);
        }

        public void DateiKopieren(string quelle, string ziel)
        {
            // The two-argument File.Copy throws an IOException when ziel already exists; it never
            // overwrites.
            File.Copy(quelle, ziel);
        }
    }
}
