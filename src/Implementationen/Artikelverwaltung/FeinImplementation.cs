/*
 * Exposes Fein records as a service by handing a Fein mapper, and optionally a session factory, to
 * the shared generic base; the parameterless constructor builds its own FeinMapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Artikelverwaltung;

namespace Implementationen
{
  public class FeinImplementation : ImplementationenBasis<Fein, IFeinMapper>, IFeinService
  {
    public FeinImplementation()
      : base(new FeinMapper())
    { }

    public FeinImplementation(IFeinMapper mapper)
      : base(mapper)
    { }

    public FeinImplementation(IFeinMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    { }
  }
}
