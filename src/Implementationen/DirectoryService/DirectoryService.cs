/*
 * Looks up Windows account details. A login is split into domain and name, which form a WinNT path
 * whose directory entry supplies the full name; any failure in that lookup yields an empty string.
 * The domain name comes from the current Active Directory domain, or from the machine name when
 * that query throws. The splitter and directory wrapper can be set through internal properties;
 * when they are unset, new default instances are created on each call.
 */
using System.DirectoryServices;
using Implementationen.Interfaces;

namespace Implementationen
{
    public class DirectoryService : IDirectoryService
    {
        public string HoleVollstaendigenBenutzerNamenFuer(string login)
        {
            string vollstaendigerName;

            var loginPartsProvider = GetLoginPartsProvider();
            // Splitting runs outside the try block, so an exception from the parts provider
            // reaches the caller instead of becoming an empty name.
            var loginParts = loginPartsProvider.ExtractLoginPartsFrom(login);

            try
            {
                var directoryEntryWrapper = GetDirectoryEntryWrapper();
                var directoryEntryProperties = directoryEntryWrapper.GetPropertiesForDirectoryEntry($"WinNT://{loginParts.Domain}/{loginParts.Name}");
                vollstaendigerName = directoryEntryProperties.GetFullName();
            }
            catch
            {
                vollstaendigerName = string.Empty;
            }

            return vollstaendigerName;
        }

        public string HoleDomainName()
        {
            try
            {
                // The using block disposes the Domain object once its name has been read.
                using (var domain = System.DirectoryServices.ActiveDirectory.Domain.GetCurrentDomain())
                {
                    return domain.Name;
                }
            }
            catch (System.Exception)
            {
                return System.Environment.MachineName;
            }
        }

        internal ILoginPartsProvider LoginPartsProvider {get; set;}
        internal IDirectoryEntryWrapper DirectoryEntryWrapper{get;set;}

        private ILoginPartsProvider GetLoginPartsProvider()
        {
            return LoginPartsProvider ?? new LoginPartsProvider();
        }

        private IDirectoryEntryWrapper GetDirectoryEntryWrapper()
        {
            return DirectoryEntryWrapper ?? new DirectoryEntryWrapper();
        }
    }
}
