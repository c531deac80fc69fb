/*
 * Contract that looks up an IDirectoryEntryProperties object for a directory path.
 */
namespace Implementationen
{
    public interface IDirectoryEntryWrapper
    {
        IDirectoryEntryProperties GetPropertiesForDirectoryEntry(string path);
    }
}
