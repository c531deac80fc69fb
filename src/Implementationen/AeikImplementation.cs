using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;
using ElvoNex;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementierung der Benutzerklasse <see cref="Aeik"/> für die <see cref="IAeikService"/>. 
    /// </summary>
    public class AeikImplementation : ImplementationenBasis<Aeik, IAeikMapper>, IAeikService
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="AeikImplementation"/>-Klasse.
        /// </summary>
        public AeikImplementation()
            : this(DatenMapperFabrik.Erzeuge<IAeikMapper>())
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="AeikImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Der Datenmapper, der den Zugriff auf das Backend regelt.</param>
        public AeikImplementation(IAeikMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="AeikImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Der Datenmapper, der den Zugriff auf das Backend regelt.</param>
        /// <param name="sessionFactory">Ein <see cref="IDbSessionFactory"/>-Objekt.</param>
        public AeikImplementation(IAeikMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// Eine Liste der Aeik-Objekte holen, die der Anwender sehen darf.
        /// </summary>
        /// <param name="parameter">Der Server-Parameter.</param>
        /// <returns>parameter aeik objekt</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Aeik> HoleAlleMitBerechtigung(ServerParameter parameter)
        {
            // Any exception from the mapper is logged and swallowed, so callers never see a fault.
            // They get an empty collection and cannot tell a failure from a result with no
            // entries.
            try
            {
                return Mapper.HoleAlleMitBerechtigung(parameter);
            }
            catch (Exception e)
            {
                // A null parameter is allowed here: the log entry then carries an empty user id
                // instead of throwing again inside the catch block.
                LogSchreiber.SchreibeException(e, parameter == null ? string.Empty : parameter.UserId, "IPOS");
                return new ObservableCollection<Aeik>();
            }            
        }
    }
}
