/*
 * Builds the ServerParameter for a domain login in two steps. First the Isvr lookup supplies the
 * database server, database name and dealer id; then a Benu query against that database, filtered
 * on the domain login, fills in the editor, the user id and the language. An exception from either
 * step is logged under the best user id available and makes Erstelle return null. On success a
 * debug entry records the chosen server and database. The parameter is kept in a field between the
 * two steps, so they must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ServerParameterErsteller : IServerParameterErsteller
    {
        private readonly IIsvrService _IsvrService;
        private readonly IBenuService _BenuService;
        /// <summary>
        /// Filled by _ErstelleFuer and completed by _AktualisiereFuer; the Benu query needs the
        /// server values to be set first.
        /// </summary>
        private ServerParameter _ServerParameter;

        public ServerParameterErsteller() : this(new IsvrImplementation(), new BenuImplementation())
        {
        }

        private ServerParameterErsteller(IIsvrService isvrService, BenuImplementation benuService)
        {
            _IsvrService = isvrService;
            _BenuService = benuService;
        }

        public ServerParameter Erstelle(string domainLogin)
        {
            string temporaereUserId;
            try
            {
                _ErstelleFuer(domainLogin);
                _AktualisiereFuer(domainLogin);
            }
            catch (Exception ex)
            {
                // Uses the parameter's user id when one is set and a fixed placeholder otherwise.
                temporaereUserId = "UserId";
                if (_ServerParameter != null && !string.IsNullOrWhiteSpace(_ServerParameter.UserId))
                {
                    temporaereUserId = _ServerParameter.UserId;
                }
                LogSchreiber.SchreibeException(ex, temporaereUserId, "WebApi.OnlineShop");
                return null;
            }
            var meldung = $"Zugriff für UserId: {_ServerParameter.UserId}, DbServer: {_ServerParameter.DbServer}, DbName: {_ServerParameter.DbName}";
            LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, meldung, _ServerParameter.UserId, "WebApi.OnlineShop");

            return _ServerParameter;
        }

        private void _AktualisiereFuer(string domainLogin)
        {
            // Only the first matching Benu is used. When nothing matches, the method throws, so
            // Erstelle returns null instead of a parameter without a user.
            var benu = _BenuService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerBenu(domainLogin)).FirstOrDefault();
            if (benu == null)
            {
                throw new Exception("Konnte den Benutzer für " + domainLogin + " nicht ermittelt werden.");
            }
            _TrageBenutzerEin(benu);
        }

        private void _TrageBenutzerEin(Benu benu)
        {
            // Editor takes the Benu user id, while UserId takes the domain login.
            _ServerParameter.Editor = benu.benu_userid;
            _ServerParameter.UserId = benu.benu_domainlogin;
            _ServerParameter.Sprache = benu.benu_sprache;
        }

        private void _ErstelleFuer(string domainLogin)
        {
            var isvr = _IsvrService.ErmittleServerNameFuer(domainLogin);
            _ServerParameter = new ServerParameter
            {
                Mandant = 1,
                DbServer = isvr.isvr_servername,
                DbName = isvr.isvr_datenbankname,
                Haendlerid = isvr.isvr_haendlerid
            };
        }

        private List<Filterkriterium> _ErstelleFilterFuerBenu(string domainLogin)
        {
            var domainFilter = new Filterkriterium
            {
                Filtertyp = Filtertyp.Standard,
                Operator = Operator.Gleich,
                Tabellenfeld = nameof(Benu.benu_domainlogin),
                Wert = domainLogin
            };

            return new List<Filterkriterium> {domainFilter};
        }
    }
}
