using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System.Collections.ObjectModel;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AnarService"/>.
    /// </summary>
    public class AnarImplementation : ImplementationenBasis<Anar, IAnarMapper>, IAnarService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnarImplementation"/>-Klasse.
        /// </summary>
        public AnarImplementation(IAnarMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnarImplementation"/>-Klasse.
        /// </summary>
        public AnarImplementation() : base(new AnarMapper())
        {
        }
        #endregion

        #region Overrides.
        /// <summary>
        /// Holt alle Anreden.
        /// </summary>
        /// <param name="parameter">Der <see cref="ServerParameter"/>.</param>
        /// <returns>Die Liste mit allen Anreden.</returns>
        public override ObservableCollection<Anar> HoleAlle(ServerParameter parameter)
        {
            // This returns the base result unchanged and adds no filtering or sorting of its own.
            var liste = base.HoleAlle(parameter);
            return liste;
        }
        #endregion Overrides.
    }
}
