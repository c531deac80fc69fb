/*
 * Finds the Isvr entry for a login. The login parts provider splits the login, its name part
 * becomes the user id, and the mapper is queried in Settings.DefaultDb with that user id. Only an
 * unambiguous result counts: a single entry is returned, while no entry, several entries or a null
 * list log a warning and return null. The intermediate values are kept in fields, and
 * ErmittleServerNameFuer sets them in order.
 */
using System.Linq;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class IsvrImplementation : ImplementationenBasis<Isvr, IIsvrMapper>, IIsvrService
    {
        private readonly ILoginPartsProvider _LoginPartsProvider;
        private LoginPartsProvider.LoginParts _LoginParts;
        private string _UserId;
        private ServerParameter _ServerParameter;

        public IsvrImplementation(IIsvrMapper mapper, IDbSessionFactory sessionFactory, ILoginPartsProvider loginPartsProvider)
            : base(mapper, sessionFactory)
        {
            _LoginPartsProvider = loginPartsProvider;
        }

        public IsvrImplementation(IIsvrMapper mapper) : base(mapper)
        {
            _LoginPartsProvider = new LoginPartsProvider();
        }

        public IsvrImplementation() : base(DatenMapperFabrik.Erzeuge<IIsvrMapper>())
        {
            _LoginPartsProvider = new LoginPartsProvider();
        }

        public Isvr ErmittleServerNameFuer(string login)
        {
            _ErmittleUserId(login);
            _ErstelleServerParameter();
            var ergebnis = Mapper.HoleFuerBenutzer(_ServerParameter, _UserId);
            if (ergebnis != null && ergebnis.Count == 1)
                return ergebnis.First();

            LogSchreiber.SchreibeLogEintrag(LogLevel.Warning, "In der Tabelle Isvr konnte kein eindeutiger Server ermittelt werden.", _UserId);
            return null;
        }

        private void _ErmittleUserId(string login)
        {
            _LoginParts = _LoginPartsProvider.ExtractLoginPartsFrom(login);
            _UserId = _LoginParts.Name;

            LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, "User: " + _LoginParts.Name + " ISVR - User: " + _UserId, _UserId);
        }

        /// <summary>
        /// Depends on _ErmittleUserId having set _LoginParts first.
        /// </summary>
        private void _ErstelleServerParameter()
        {
            _ServerParameter = new ServerParameter
            {
                DbServer = Settings.DefaultDb,
                UserId = _LoginParts.Name
            };
        }
    }
}
