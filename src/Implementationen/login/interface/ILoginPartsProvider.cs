/*
 * Contract that splits a login string into the LoginParts type declared on LoginPartsProvider.
 */
namespace Implementationen
{
    public interface ILoginPartsProvider
    {
        LoginPartsProvider.LoginParts ExtractLoginPartsFrom(string login);
    }
}
