/*
 * Replaces all attributes (Kdza) of one customer. After the arguments are checked, every record of
 * the customer is deleted through a filter on kdza_key_kund. Each passed attribute is then
 * inserted anew with that customer key. The first error the mapper reports stops the run and is
 * returned.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class KdzaImplementation : ImplementationenBasis<Kdza, IKdzaMapper>, IKdzaService
	{
		public KdzaImplementation()
			: base(new KdzaMapper())
		{
		}

		public KdzaImplementation(IKdzaMapper mapper)
			: base(mapper)
		{
		}

		public KdzaImplementation(IKdzaMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdza> attribute, int keyKund)
		{
			_PruefeParameter(parameter, attribute, keyKund);

			// Deletion comes first so that the passed list becomes the complete set; an empty list
			// leaves the customer with no attributes.
			FehlerObjekt ergebnis = _LoescheAttributeFuer(parameter, keyKund);
			if (ergebnis.HatFehler())
			{
				return ergebnis;
			}

			// With an empty list, a fresh FehlerObjekt without errors is returned.
			ergebnis = new FehlerObjekt();
			foreach (Kdza kdza in attribute)
			{
				kdza.kdza_key_kund = keyKund;
				// Every element is set to Hinzugefuegt, even one loaded earlier, because its row
				// has just been deleted.
				kdza.Status = ElementStatus.Hinzugefuegt;

				ergebnis = _Speichere(parameter, kdza);
				if (ergebnis.HatFehler())
				{
					return ergebnis;
				}
			}

			return ergebnis;
		}

		private FehlerObjekt _Speichere(ServerParameter parameter, Kdza kdza)
		{
			Mapper.Speichere(parameter, kdza);

			return Mapper.AktuelleFehlermeldungen;
		}

		private FehlerObjekt _LoescheAttributeFuer(ServerParameter parameter, int keyKund)
		{
			IList<Filterkriterium> kriterien = new List<Filterkriterium>
			                                   	{
			                                   		_ErstelleFilterkriteriumFuer(keyKund)
			                                   	};

			Mapper.LoescheFuerFilter(parameter, kriterien);

			return Mapper.AktuelleFehlermeldungen;
		}

		private Filterkriterium _ErstelleFilterkriteriumFuer(int keyKund)
		{
			return new Filterkriterium
			       	{
			       		Tabellenfeld = "kdza_key_kund",
			       		Operator = Operator.Gleich,
			       		Wert = keyKund,
			       		Filtertyp = Filtertyp.Und
			       	};
		}

		private void _PruefeParameter(ServerParameter parameter, IList<Kdza> attribute, int keyKund)
		{
			if (parameter == null)
			{
				throw new System.ArgumentNullException("parameter");
			}

			if (attribute == null)
			{
				throw new System.ArgumentNullException("attribute");
			}

			// Zero or negative customer keys are refused before anything is deleted.
			if (keyKund <= 0)
			{
				throw new System.ArgumentOutOfRangeException("keyKund");
			}
		}
	}
}
