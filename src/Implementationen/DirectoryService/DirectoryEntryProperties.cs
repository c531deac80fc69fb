/*
 * Wraps a directory entry's property collection and returns a user's full name, read from its
 * "FullName" property.
 */
using System.DirectoryServices;

namespace Implementationen
{
    /// <summary>
    /// Klassische Wrapklasse
    /// </summary>
    public class DirectoryEntryProperties : IDirectoryEntryProperties
    {
        private const string FullName = "FullName";
        private readonly PropertyCollection _propertyCollection;

        public DirectoryEntryProperties(PropertyCollection propertyCollection)
        {
            _propertyCollection = propertyCollection;
        }

        /// <summary>
        /// Liefert den vollständigen Namen eines Benutzers
        /// </summary>
        public string GetFullName()
        {
            // A missing value yields an empty string instead of null.
            return _propertyCollection[FullName].Value?.ToString() ?? string.Empty;
        }
    }
}
