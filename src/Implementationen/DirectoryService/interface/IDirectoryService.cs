/*
 * Contract that resolves a login to a full user name and reports the domain name.
 */
namespace Implementationen
{
    public interface IDirectoryService
    {
        string HoleVollstaendigenBenutzerNamenFuer(string login);
        string HoleDomainName();
    }
}
