/*
 * Wraps basic file-system operations behind an interface: FileInfo lookup, path joining, existence
 * check, deletion and copy.
 */
using System.IO;

namespace Implementationen
{
    public interface IDateiBasisOperationen
    {
        FileInfo HoleFileInfo(string dateiname);
        string FuegeZusammen(string pfad, string datei);
        bool ExistiertDieDatei(string dateiname);
        void DateiLoeschen(string dateiname);
        void DateiKopieren(string quelle, string ziel);
    }
}
