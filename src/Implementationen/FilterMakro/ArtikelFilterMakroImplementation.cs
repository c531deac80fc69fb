/*
 * Serves ArtikelFilterMakro records as a WCF service on top of ImplementationenBasis. It adds a
 * lookup by bezeichnung that goes straight to the mapper.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Exception details are sent to clients inside faults, and the service may run in ASP.NET
    /// compatibility mode.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode =
        AspNetCompatibilityRequirementsMode.Allowed)]
    public class ArtikelFilterMakroImplementation : ImplementationenBasis<ArtikelFilterMakro, IArtikelFilterMakroMapper>,
        IArtikelFilterMakroService
    {
        public ArtikelFilterMakroImplementation() : this(new ArtikelFilterMakroMapper())
        {
        }

        public ArtikelFilterMakroImplementation(IArtikelFilterMakroMapper mapper)
            : base(mapper)
        {
        }

        public ArtikelFilterMakroImplementation(IArtikelFilterMakroMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// Impersonation of the caller is allowed but not required for this operation.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ArtikelFilterMakro Hole(ServerParameter serverParameter, string bezeichnung)
        {
            return Mapper.Hole(serverParameter, bezeichnung);
        }
    }
}
