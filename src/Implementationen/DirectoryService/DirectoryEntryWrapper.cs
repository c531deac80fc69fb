/*
 * Opens the directory entry at the given path and returns its properties wrapped in
 * DirectoryEntryProperties.
 */
using System.DirectoryServices;

namespace Implementationen
{
    public class DirectoryEntryWrapper : IDirectoryEntryWrapper
    {
        public IDirectoryEntryProperties GetPropertiesForDirectoryEntry(string path)
        {
            var directoryEntry = new DirectoryEntry(path);
            return new DirectoryEntryProperties(directoryEntry.Properties);
        }
    }
}
