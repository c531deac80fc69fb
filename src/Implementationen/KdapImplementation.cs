/*
 * Saves and reads customer contact persons (Kdap). A save call validates its arguments and stores
 * them in _Parameter and _Ansprechpartner, and the private helpers then read those fields, so they
 * depend on a preceding _PruefeParameter in the same call. Each element is added or changed,
 * deleted, or skipped according to its Status. New ones get the next contact key of their customer
 * from the mapper. The first error stops the run and is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class KdapImplementation : ImplementationenBasis<Kdap, IKdapMapper>, IKdapService
	{
		private ServerParameter _Parameter;
		private IList<Kdap> _Ansprechpartner;

		public KdapImplementation()
			: base(null)
		{
			// No mapper is passed to the base; the factory method is stored in _Erzeuge instead.
			_Erzeuge = DatenMapperFabrik.Erzeuge<IKdapMapper>;
		}

		public KdapImplementation(IKdapMapper mapper)
			: base(mapper)
		{
		}

		public KdapImplementation(IKdapMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		#region IKdapService Member

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdap> ansprechpartner)
		{
			_PruefeParameter(parameter, ansprechpartner);
			_ErstelleBenoetigtenMapper(parameter);

			FehlerObjekt ergebnis = new FehlerObjekt();

			// Groups the list by customer. For customer keys 5, 7, 5 the loop runs for 5 and then
			// for 7, and the group for 5 holds both of its elements. An element with customer key
			// 0 makes _PruefeKeyKund throw.
			var keys = _Ansprechpartner.Select(x => x.kdap_key_kund).Distinct();
			foreach (int key in keys)
			{
				ergebnis = _SpeichereListeGruppiertNachKunde(key);
				if (ergebnis.HatFehler())
				{
					return ergebnis;
				}
			}

			return ergebnis;
		}

		private FehlerObjekt _SpeichereListeGruppiertNachKunde(int key)
		{
			var ansprechpartnerProKunde = _Ansprechpartner.Where(x => x.kdap_key_kund == key);
			return _SpeichereListe(ansprechpartnerProKunde, key);
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdap> ansprechpartner, int keyKund)
		{
			_PruefeParameter(parameter, ansprechpartner);
			_ErstelleBenoetigtenMapper(parameter);

			// Every element is saved under keyKund, but only added ones get that customer key
			// written into them; changed ones keep their own.
			return _SpeichereListe(_Ansprechpartner, keyKund);
		}

		private FehlerObjekt _SpeichereListe(IEnumerable<Kdap> ansprechpartner, int keyKund)
		{
			_PruefeKeyKund(keyKund);

			FehlerObjekt ergebnis = new FehlerObjekt();
			foreach (Kdap ansprechpartnerElement in ansprechpartner)
			{
				if ((ansprechpartnerElement.Status == ElementStatus.Hinzugefuegt) || (ansprechpartnerElement.Status == ElementStatus.Geaendert))
				{
					_TrageSchluesselFuerKdapEin(ansprechpartnerElement, keyKund);

					// Elements without a name are not saved, and ergebnis keeps the result of the
					// element before.
					if (!string.IsNullOrEmpty(ansprechpartnerElement.kdap_name))
					{
						if (ansprechpartnerElement.kdap_key_kdap == 0)
						{
							// A zero key means none is assigned yet. If the mapper reports 3 as
							// the highest key for the customer, the element gets 4.
							ansprechpartnerElement.kdap_key_kdap = Mapper.ErmittleMaxKeyKdapFuer(_Parameter, keyKund) + 1;
						}

						ansprechpartnerElement.SetzeNotNullFelderAufLeerstringWennSieNullSind();
						ergebnis = _Speichere(_Parameter, ansprechpartnerElement);
					}
				}

				// This check is separate from the branch above, so a deleted element goes only
				// through the mapper's delete.
				if (ansprechpartnerElement.Status == ElementStatus.Geloescht)
				{
					ergebnis = _Loesche(_Parameter, ansprechpartnerElement);
				}

				// ergebnis holds only the latest element's result, which is why it is tested after
				// every element.
				if (ergebnis.HatFehler())
				{
					return ergebnis;
				}
			}

			return ergebnis;
		}

		private FehlerObjekt _Speichere(ServerParameter parameter, Kdap kdap)
		{
			Mapper.Speichere(parameter, kdap);

			return Mapper.AktuelleFehlermeldungen;
		}

		private FehlerObjekt _Loesche(ServerParameter parameter, Kdap kdap)
		{
			Mapper.Loesche(parameter, kdap);

			return Mapper.AktuelleFehlermeldungen;
		}

		private void _TrageSchluesselFuerKdapEin(Kdap kdap, int keyKund)
		{
			if (kdap.Status == ElementStatus.Hinzugefuegt)
			{
				kdap.kdap_key_kund = keyKund;
			}
		}

		private void _PruefeKeyKund(int keyKund)
		{
			if (keyKund <= 0)
			{
				throw new ArgumentOutOfRangeException("keyKund");
			}
		}

		private void _PruefeParameter(ServerParameter parameter, IList<Kdap> ansprechpartner)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			if (ansprechpartner == null)
			{
				throw new ArgumentNullException("ansprechpartner");
			}

			_Parameter = parameter;
			_Ansprechpartner = ansprechpartner;
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public virtual IList<Kdap> HoleAlleAnschriftenFuer(ServerParameter parameter, int keyKund, int? keyKdap)
		{
			_ErstelleBenoetigtenMapper(parameter);

			return HoleAlleFuerFilter(parameter, _ErstelleFilterFuerBeleganschriften(keyKund, keyKdap));
		}

		private IList<Filterkriterium> _ErstelleFilterFuerBeleganschriften(int keyKund, int? keyKdap)
		{
			// The criteria are combined with Und: the customer key must match and kdap_deldat must
			// be null. A given keyKdap narrows the result to that one contact.
			var kriterien = new List<Filterkriterium>
			                	{
			                		new Filterkriterium
			                			{
			                				Filtertyp = Filtertyp.Und,
			                				Tabellenfeld = "kdap_key_kund",
			                				Operator = Operator.Gleich,
			                				Wert = keyKund
			                			},
			                		new Filterkriterium
			                			{
			                				Filtertyp = Filtertyp.Und,
			                				Tabellenfeld = "kdap_deldat",
			                				Operator = Operator.IstNull
			                			}
			                	};

			if (keyKdap != null)
			{
				kriterien.Add(new Filterkriterium
				              	{
				              		Filtertyp = Filtertyp.Und,
				              		Tabellenfeld = "kdap_key_kdap",
				              		Operator = Operator.Gleich,
				              		Wert = keyKdap
				              	});
			}

			return kriterien;
		}
		#endregion
	}
}
