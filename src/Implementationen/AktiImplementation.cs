using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AktiService"/>.
    /// </summary>
    public class AktiImplementation : ImplementationenBasis<Akti, IAktiMapper>, IAktiService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AktiImplementation"/>-Klasse.
        /// </summary>
        public AktiImplementation() : base(new AktiMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AktiImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Akti-Mapper für die Datenbankvorgänge.</param>
        public AktiImplementation(IAktiMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AktiImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">AktiMapper für die Datenbankvorgänge.</param>
        public AktiImplementation(IAktiMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion

        #region Interface:IAktiService
        /// <summary>
        /// Erzeugt die neue Aktion.
        /// </summary>
        /// <param name="parameter">Server-Paramter.</param>
        /// <returns>Liefert das Fehlerobjekt zurück.</returns>        
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt ErzeugeNeueAktion(ServerParameter parameter, Akti akti)
        {
            // Any exception is logged under the caller's user id and turned into a generic failure
            // object, so callers of this operation get a FehlerObjekt instead of an exception.
            try
            {
                // The value from the mapper is written back into the passed akti, so the caller's
                // object is changed even though only error messages are returned.
                akti.akti_aktion = Mapper.ErzeugeNeueAktion( parameter, akti );
                // These are the mapper's error messages as they stand after the call.
                return Mapper.AktuelleFehlermeldungen;
            }
            catch(Exception ex)
            {
                LogSchreiber.SchreibeException( ex, parameter.UserId, "IPOS" );
                return new FehlerObjekt( StaticsResourcen.Resourcen["VorgangFehlgeschlagen"] );
            }
        }
        #endregion Interface:IAktiService
    }
}
