/*
 * Provides Ker filter macros by name through the generic base. Hole forwards directly to the
 * mapper without catching anything. The mapper and session factory can be injected, or a default
 * mapper is built.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Basis.Backend;
using GlobaleDefinitionen;

namespace Implementationen
{
  [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
  [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  public class KerFilterMakroImplementation : ImplementationenBasis<KerFilterMakro, IKerFilterMakroMapper>, IKerFilterMakroService
  {
    /// <summary>
    /// Builds a default KerFilterMakroMapper and delegates to the single-mapper constructor.
    /// </summary>
    public KerFilterMakroImplementation()
      : this(new KerFilterMakroMapper())
    {}

    public KerFilterMakroImplementation(IKerFilterMakroMapper mapper)
      : base(mapper)
    {}

    public KerFilterMakroImplementation(IKerFilterMakroMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {}

    #region IServiceInterface Members

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public KerFilterMakro Hole(ServerParameter serverParameter, string bezeichnung)
    {
      // No logging or wrapping, so mapper exceptions reach the caller directly.
      return Mapper.Hole(serverParameter, bezeichnung);
    }

    #endregion
  }
}
