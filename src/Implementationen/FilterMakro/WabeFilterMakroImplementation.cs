/*
 * Exposes Wabe filter macros as a service built on the generic base. Hole looks a macro up by name
 * through the mapper and has no error handling of its own. Constructors either build a default
 * mapper or accept an injected mapper and session factory.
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
  public class WabeFilterMakroImplementation : ImplementationenBasis<WabeFilterMakro, IWabeFilterMakroMapper>,
                                               IWabeFilterMakroService
  {
    /// <summary>
    /// Builds a default WabeFilterMakroMapper and chains to the mapper constructor.
    /// </summary>
    public WabeFilterMakroImplementation()
      : this(new WabeFilterMakroMapper())
    {}

    public WabeFilterMakroImplementation(IWabeFilterMakroMapper mapper)
      : base(mapper)
    {}

    public WabeFilterMakroImplementation(IWabeFilterMakroMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {}

    #region IServiceInterface Members

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public WabeFilterMakro Hole(ServerParameter serverParameter, string bezeichnung)
    {
      // The mapper's result is returned as is, including null.
      return Mapper.Hole(serverParameter, bezeichnung);
    }

    #endregion
  }
}
