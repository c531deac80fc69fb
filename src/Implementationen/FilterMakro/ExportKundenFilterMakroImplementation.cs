/*
 * Offers export customer filter macros as a service. Hole passes the lookup by name straight to
 * the mapper with no logging or exception handling of its own. Construction either builds a
 * default mapper or takes an injected mapper and, optionally, a session factory for the base.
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
  public class ExportKundenFilterMakroImplementation : ImplementationenBasis<ExportKundenFilterMakro, IExportKundenFilterMakroMapper>,
                                                 IExportKundenFilterMakroService
  {
    /// <summary>
    /// Chains to the mapper constructor, so the default mapper goes through the same base setup.
    /// </summary>
    public ExportKundenFilterMakroImplementation()
      : this(new ExportKundenFilterMakroMapper())
    {}

    public ExportKundenFilterMakroImplementation(IExportKundenFilterMakroMapper mapper)
      : base(mapper)
    {}

    public ExportKundenFilterMakroImplementation(IExportKundenFilterMakroMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {}

    #region IServiceInterface Members

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ExportKundenFilterMakro Hole(ServerParameter serverParameter, string bezeichnung)
    {
      // Whatever the mapper returns for the name is passed on unchanged, including null.
      return Mapper.Hole(serverParameter, bezeichnung);
    }

    #endregion
  }
}
