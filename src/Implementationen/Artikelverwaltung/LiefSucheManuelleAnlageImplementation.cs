/*
 * Supplier search for manual creation, built like the plain supplier search but on a
 * LiefSucheManuelleAnlageMapper. Every operation is inherited from ImplementationenBasis, and the
 * constructors only supply the mapper and optionally a session factory.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class LiefSucheManuelleAnlageImplementation : ImplementationenBasis<LiefSuche, ILiefSucheManuelleAnlageMapper>,
    ILiefSucheManuelleAnlageService
  {
    public LiefSucheManuelleAnlageImplementation()
      : this(new LiefSucheManuelleAnlageMapper())
    {
    }

    public LiefSucheManuelleAnlageImplementation(ILiefSucheManuelleAnlageMapper mapper) :
      base(mapper)
    {
    }

    public LiefSucheManuelleAnlageImplementation(ILiefSucheManuelleAnlageMapper mapper, IDbSessionFactory sessionFactory) :
      base(mapper, sessionFactory)
    {
    }
  }
}
