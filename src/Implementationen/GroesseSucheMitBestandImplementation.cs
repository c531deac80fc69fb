/*
 * Service that returns sizes with stock for an item group by passing all arguments straight to the
 * mapper, which does the lookup. The parameterless constructor builds the default mapper. The
 * second constructor takes an injected mapper, and the third also hands a session factory to the
 * base class.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementsMustBeginWithUpperCaseLetter")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1303:ConstFieldNamesMustBeginWithUpperCaseLetter")]
    public class GroesseSucheMitBestandImplementation : ImplementationenBasis<GroesseSuche, IGroesseSucheMitBestandMapper>, IGroesseSucheMitBestandService
    {
        public GroesseSucheMitBestandImplementation()
            : this(new GroesseSucheMitBestandMapper())
        { }

        public GroesseSucheMitBestandImplementation(IGroesseSucheMitBestandMapper mapper)
            : base(mapper)
        { }

        public GroesseSucheMitBestandImplementation(IGroesseSucheMitBestandMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<GroesseSuche> HoleGroessenMitBestand(ServerParameter parameter, string agruGg, int keyAgru, int keyAaus, int keyFiliAbgebendeFili, int keyFiliUmsatzFili)
        {
            // There is no logging or catch here, so any exception from the mapper reaches the
            // caller as is.
            return Mapper.HoleGroessenMitBestand(parameter, agruGg, keyAgru, keyAaus, keyFiliAbgebendeFili, keyFiliUmsatzFili);
        }
    }
}
