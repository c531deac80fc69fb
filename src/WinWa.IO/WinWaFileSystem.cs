/*
 * Implements IWinWaFileSystem by returning a new helper instance on every call, so no instance is
 * shared between callers.
 */
namespace WinWa.IO
{
    /// <summary>
    /// Das Dateisystem, dünn über System.IO.
    /// </summary>
    public class WinWaFileSystem : IWinWaFileSystem
    {
        public WinWaDirectory Directory()
        {
            return new WinWaDirectory();
        }

        public WinWaFile File()
        {
            return new WinWaFile();
        }

        public WinWaPath Path()
        {
            return new WinWaPath();
        }
    }
}
