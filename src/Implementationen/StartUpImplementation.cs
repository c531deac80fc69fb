/*
 * Gathers the values a client needs at start-up: the license, the effective permissions of the
 * editor named in the server parameter, and the menu structure derived from both. The three
 * services are held in fields. The constructors that take only a mapper, or nothing, pass default
 * implementations to the four-argument constructor, while the constructor with a session factory
 * creates its defaults itself.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class StartUpImplementation : ImplementationenBasis<StartUpWerte, IStartUpMapper>, IStartUpService
    {
        private readonly ILizeService _LizeImplementation;
        private readonly IBenutzerRollenService _BenutzerRollenImplementation;
        private readonly IMenueService _MenueImplementation;

        public StartUpImplementation(IStartUpMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _LizeImplementation = new LizeImplementation();
            _BenutzerRollenImplementation = new BenutzerRollenImplementation();
            _MenueImplementation = new MenueImplementation();
        }

        /// <summary>
        /// Passes null as the mapper to the base class.
        /// </summary>
        public StartUpImplementation() : this(null, new LizeImplementation(), new BenutzerRollenImplementation(), new MenueImplementation())
        {
        }

        public StartUpImplementation(IStartUpMapper mapper) : this(mapper, new LizeImplementation(), new BenutzerRollenImplementation(), new MenueImplementation())
        {
        }

        public StartUpImplementation(IStartUpMapper mapper, ILizeService lizeService, IBenutzerRollenService benutzerRollenService, IMenueService menueService) : base(mapper)
        {
            _LizeImplementation = lizeService;
            _BenutzerRollenImplementation = benutzerRollenService;
            _MenueImplementation = menueService;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public StartUpWerte LadeStartUpWerte(ServerParameter serverParameter)
        {
            // The menu is computed last because it is derived from the license and the permissions
            // loaded before it.
            var startUpWerte = new StartUpWerte();
            startUpWerte.Lizenz = _LizeImplementation.LadeLizenz(serverParameter);
            // Permissions are looked up for the Editor of the server parameter, not for its
            // UserId.
            startUpWerte.EffektiveBerechtigungen = _BenutzerRollenImplementation.HoleFuerBenutzer(serverParameter, serverParameter.Editor);
            startUpWerte.Menuepunkte = _MenueImplementation.ErmittleMenuestruktur(startUpWerte.Lizenz, startUpWerte.EffektiveBerechtigungen);
            return startUpWerte;
        }
    }
}
