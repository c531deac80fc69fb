/*
 * Answers the service call for the sizes with transfer stock (GroesseSuche entries) by passing the
 * request straight to a GroessenSucheMitTransferbestandMapper, which the parameterless constructor
 * creates itself.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

using ElvoNex;
using ElvoNex.Datenzugriff;

using GlobaleDefinitionen;

namespace Implementationen
{
	public class GroessenSucheMitTransferbestandImplementation : ImplementationenBasis<GroesseSuche, IGroessenSucheMitTransferbestandMapper>, IGroessenSucheMitTransferbestandService
	{
		public GroessenSucheMitTransferbestandImplementation()
			: this(new GroessenSucheMitTransferbestandMapper())
		{
		}

		public GroessenSucheMitTransferbestandImplementation(GroessenSucheMitTransferbestandMapper mapper)
			: base(mapper)
		{
		}

		public GroessenSucheMitTransferbestandImplementation(GroessenSucheMitTransferbestandMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<GroesseSuche> HoleGroessenMitTransferbestand(ServerParameter parameter, int keyAgru, int keyAaus, int keyFiliBestand)
		{
			// The parameter and the keys keyAgru, keyAaus and keyFiliBestand go to the mapper
			// unchanged, and nothing is caught here, so a mapper exception reaches the caller.
			return Mapper.HoleGroessenMitTransferbestand(parameter, keyAgru, keyAaus, keyFiliBestand);
		}
	}
}
