/*
 * Splits a login into domain and account name and accepts three forms. If a backslash is present,
 * the text before the first one is the domain. Without a backslash, the text after the first @ is
 * the domain. With neither, the machine name serves as the domain and the whole login as the name.
 */
using Implementationen.Interfaces;

namespace Implementationen
{
    public class LoginPartsProvider : ILoginPartsProvider
    {
        public LoginParts ExtractLoginPartsFrom(string login)
        {
            var loginParts = new LoginParts();

            var indexOfLoginDomainSeparator = login.IndexOf('\\');
            var indexOfAt = login.IndexOf('@');
            if (indexOfLoginDomainSeparator == -1 && indexOfAt != -1)
            {
                loginParts.Domain = login.Substring(indexOfAt + 1);
                loginParts.Name = login.Substring(0, indexOfAt);
            }
            else if (indexOfLoginDomainSeparator != -1)
            {
                loginParts.Domain = login.Substring(0, indexOfLoginDomainSeparator);
                loginParts.Name = login.Substring(indexOfLoginDomainSeparator + 1);
            }
            else
            {
                loginParts.Domain = System.Environment.MachineName;
                loginParts.Name = login;
            }

            return loginParts;
        }

        public class LoginParts
        {
            public string Domain { get; set; }
            public string Name { get; set; }
        }
    }
}
