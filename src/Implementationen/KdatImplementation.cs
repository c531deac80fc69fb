/*
 * Customer data service for Kdat records. It reads the records in use from the mapper, either all
 * of them or those of one customer. It fills in the key of new elements from a key generator under
 * the name "kdat". Constructors without a generator argument get one from
 * DatenMapperFabrikBackendBasis.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class KdatImplementation : ImplementationenBasis<Kdat, IKdatMapper>, IKdatService
	{
		protected readonly ISchluesselGeneratorBasis _SchluesselGenerator;

		public KdatImplementation()
			: this(DatenMapperFabrik.Erzeuge<IKdatMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
		{
		}

		public KdatImplementation(IKdatMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
			: base(mapper)
		{
			_SchluesselGenerator = schluesselGenerator;
		}

		public KdatImplementation(IKdatMapper mapper)
			: base(mapper)
		{
			_SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
		}

		public KdatImplementation(IKdatMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
			_SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter parameter)
		{
			return Mapper.HoleAlleVerwendeten(parameter);
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter parameter, int keyKund)
		{
			return Mapper.HoleAlleVerwendetenFuerKunde(parameter, keyKund);
		}

		protected override void _TrageSchluesselEinIn(ServerParameter parameter, Kdat element)
		{
			// Changed or deleted elements keep their existing key; only newly added ones get a
			// generated key.
			if (element.Status != ElementStatus.Hinzugefuegt) return;

			element.kdat_key_kdat = _SchluesselGenerator.HoleSchluesselFuer(parameter, "kdat");
		}
	}
}
