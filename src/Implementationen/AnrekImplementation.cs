using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AnrekService"/>.
    /// </summary>
    public class AnrekImplementation : ImplementationenBasis<Anre, IAnreMapper>, IAnrekService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnrekImplementation"/>-Klasse.
        /// </summary>
        public AnrekImplementation()
            : base(null)
        {
            // The parameterless constructor passes a null mapper and only stores this factory
            // delegate. A mapper can then be built only once a call supplies a server parameter
            // and a database access.
            _Erzeuge = (parameter, dbZugriff) => DatenMapperFabrik.Erzeuge<IAnreMapper>(parameter, dbZugriff);
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnrekImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Anrek-Mapper für die Datenbankvorgänge.</param>
        public AnrekImplementation(IAnreMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnrekImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Anre-aMapper für die Datenbankvorgänge.</param>
        public AnrekImplementation(IAnreMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {

        }
        #endregion Constructors.

        #region Interface:IAnrekService
        /// <summary>
        /// Liefert alle <see cref="Anre"/>-Objekte für die angegebene Anrede zurück.
        /// </summary>
        /// <param name="anrede">Die Anrede deren Schlüssel ermittelt werden soll.</param>
        /// <returns>Das Anrede-Objekt mit den gefundenen Anrede.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Anre> ErmittleSchluesselFuerDieAnrede(ServerParameter serverParameter, string anrede)
        {
            // This must run before Mapper is used, because an instance from the parameterless
            // constructor starts without a mapper.
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.ErmittleSchluesselFuerAnrede(serverParameter, anrede);
        }
        #endregion Interface:IAnrekService
    }
}
