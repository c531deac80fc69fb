/*
 * Loads a user's login record from the default database using filter criteria supplied by the
 * caller, and expects exactly one match. HoleUserdaten always performs this lookup.
 * HoleAlleFuerFilter performs it only when option 5005 is enabled for the caller and otherwise
 * returns the placeholder record. Both first store their arguments in fields that the private
 * helpers then read, so each call overwrites the previous call's values.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    public class UsvrImplementation : ImplementationenBasis<Usvr, IUsvrMapper>, IUsvrService
    {
        private const int _OptionFuerDruckImBrowser = 5005;

        private readonly IOptiService _OptiService;
        private ServerParameter _ServerParameter;
        private IList<Filterkriterium> _Filterkriterien;

        public UsvrImplementation()
            : this(new UsvrMapper(), new OptiImplementation())
        {
        }

        public UsvrImplementation(IUsvrMapper mapper)
            : this(mapper, new OptiImplementation())
        {
        }

        public UsvrImplementation(IUsvrMapper mapper, IDbSessionFactory sessionFactory)
            : this(mapper, sessionFactory, new OptiImplementation())
        {
        }

        public UsvrImplementation(IUsvrMapper mapper, IDbSessionFactory sessionFactory, IOptiService optiService)
            : base(mapper, sessionFactory)
        {
            _OptiService = optiService;
        }

        public UsvrImplementation(IUsvrMapper mapper, IOptiService optiService)
            : base(mapper)
        {
            _OptiService = optiService;
        }

        /// <summary>
        /// With Allowed, WCF impersonates the caller only when the service behaviour enables
        /// impersonation for all operations.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Usvr> HoleUserdaten(
            ServerParameter serverParameter,
            IList<Filterkriterium> filterkriterien)
        {
            _PruefeUndSpeichereParameter(serverParameter, filterkriterien);

            return _ErmittleUser();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<Usvr> HoleAlleFuerFilter(
            ServerParameter serverParameter,
            IList<Filterkriterium> filterkriterien)
        {
            _PruefeUndSpeichereParameter(serverParameter, filterkriterien);

            if (_SollImBrowserGedrucktWerden())
            {
                return _ErmittleUser();
            }

            return _ErzeugeLeerenDatensatz();
        }

        private bool _SollImBrowserGedrucktWerden()
        {
            // False is passed as the default, so without a value for option 5005 the filter
            // override returns the placeholder.
            return _OptiService.HoleBoolWertMitDefault(_ServerParameter, _OptionFuerDruckImBrowser, false);
        }

        private ObservableCollection<Usvr> _ErmittleUser()
        {
            // Queries through a fresh ServerParameter with only DbServer set to
            // Settings.DefaultDb, so the caller's own server is not queried. The caller's
            // parameters serve only for the option lookup and logging.
            var loginDaten = base.HoleAlleFuerFilter(new ServerParameter
                                                     {
                                                         DbServer = Settings.DefaultDb
                                                     }, _Filterkriterien);
            // Any count other than one counts as a broken setup: with 0 or 2 rows the error is
            // logged and the placeholder comes back instead.
            if (loginDaten == null || !loginDaten.Any() || loginDaten.Count != 1)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler,
                                                "Einrichtung für User " + _ServerParameter.UserId + " fehlerhaft.",
                                                _ServerParameter.UserId, "IPOS", null);
                return _ErzeugeLeerenDatensatz();
            }
            return loginDaten;
        }

        private void _PruefeUndSpeichereParameter(ServerParameter serverParameter,
                                                  IList<Filterkriterium> filterkriterien)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (filterkriterien == null)
            {
                throw new ArgumentNullException("filterkriterien");
            }

            _ServerParameter = serverParameter;
            _Filterkriterien = filterkriterien;
        }

        private ObservableCollection<Usvr> _ErzeugeLeerenDatensatz()
        {
            // Returns a one-element collection rather than an empty one, so callers get Count 1
            // and must look at the blank login fields to tell it from a real user.
            return new ObservableCollection<Usvr>
                   {
                       new Usvr
                       {
                           usvr_login = string.Empty,
                           usvr_domainlogin = string.Empty,
                           usvr_haendlerid = string.Empty,
                           usvr_passwort = string.Empty
                       }
                   };
        }
    }
}
