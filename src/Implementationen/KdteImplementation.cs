/*
 * Service for Kdte records that adds only key assignment to the base class. New elements get
 * kdte_key_kdte from a key generator under the name "kdte". Constructors without a generator
 * argument obtain one from DatenMapperFabrikBackendBasis.
 */
using System.ServiceModel;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class KdteImplementation : ImplementationenBasis<Kdte, IKdteMapper>, IKdteService
	{
		protected readonly ISchluesselGeneratorBasis _SchluesselGenerator;

		public KdteImplementation()
			: this(DatenMapperFabrik.Erzeuge<IKdteMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
		{
		}

		public KdteImplementation(IKdteMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
			: base(mapper)
		{
			_SchluesselGenerator = schluesselGenerator;
		}

		public KdteImplementation(IKdteMapper mapper)
			: base(mapper)
		{
			_SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
		}

		public KdteImplementation(IKdteMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
			_SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
		}

		protected override void _TrageSchluesselEinIn(ServerParameter parameter, Kdte element)
		{
			// Elements that are not newly added keep their key.
			if (element.Status != ElementStatus.Hinzugefuegt) return;

			element.kdte_key_kdte = _SchluesselGenerator.HoleSchluesselFuer(parameter, "kdte");
		}
	}
}
