/*
 * Checks one system permission key by loading the editor's permissions through the user-role
 * service and handing the decision to AuthorizationProvider.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AuthorizationService : IAuthorizationService
    {
        private readonly IBenutzerRollenService _BenutzerRollenImplementation;
        
        public AuthorizationService() : this(new BenutzerRollenImplementation())
        {}

        public AuthorizationService(IBenutzerRollenService benutzerRollenService)
        {
            _BenutzerRollenImplementation = benutzerRollenService;
        }

        public bool HatSystemberechtigung(ServerParameter serverParameter, string sybekeyberechtigung)
        {
            // Permissions are fetched anew on every call, with serverParameter.Editor as the user
            // whose roles are read.
            var systemberechtigungen = _BenutzerRollenImplementation.HoleFuerBenutzer(serverParameter, serverParameter.Editor);
            return AuthorizationProvider.HatSystemberechtigung(sybekeyberechtigung, systemberechtigungen);
        }
    }
}
