/*
 * Supplier search service with no members of its own: all search behaviour comes from
 * ImplementationenBasis, and the constructors only pick the mapper, by default a new
 * LiefSucheMapper, and optionally a session factory.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class LiefSucheImplementation : ImplementationenBasis<LiefSuche, ILiefSucheMapper>, ILiefSucheService
  {
    public LiefSucheImplementation()
      : this(new LiefSucheMapper())
    {
    }

    public LiefSucheImplementation(ILiefSucheMapper mapper) :
      base(mapper)
    {
    }

    public LiefSucheImplementation(ILiefSucheMapper mapper, IDbSessionFactory sessionFactory) :
      base(mapper, sessionFactory)
    {
    }
  }
}
