/*
 * Contract that returns the full name held by a directory entry's properties.
 */
namespace Implementationen
{
    public interface IDirectoryEntryProperties
    {
        string GetFullName();
    }
}
