/*
 * Hands out the three WinWa.IO helper objects for directories, files and paths.
 */
namespace WinWa.IO
{
    public interface IWinWaFileSystem
    {
        WinWaDirectory Directory();

        WinWaFile File();

        WinWaPath Path();
    }
}
