/*
 * Provides Uab filter macros, looked up by name, as a service built on the generic base. The
 * single operation forwards to the mapper without handling errors. The default constructor chains
 * in a new UabFilterMakroMapper, and the others accept injected dependencies.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Basis.Backend;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace Implementationen
{
  [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
  [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  public class UabFilterMakroImplementation : ImplementationenBasis<UabFilterMakro, IUabFilterMakroMapper>,
                                              IUabFilterMakroService
  {

    /// <summary>
    /// Chains to the mapper constructor using a new UabFilterMakroMapper.
    /// </summary>
    public UabFilterMakroImplementation()
      : this(new UabFilterMakroMapper())
    {}

    public UabFilterMakroImplementation(IUabFilterMakroMapper mapper)
      : base(mapper)
    {}

    public UabFilterMakroImplementation(IUabFilterMakroMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {}

    #region IServiceInterface Members

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public UabFilterMakro Hole(ServerParameter serverParameter, string bezeichnung)
    {
      // Passes through directly, so a null or a thrown exception from the mapper reaches the
      // caller unchanged.
      return Mapper.Hole(serverParameter, bezeichnung);
    }

    #endregion
  }
}
