/*
 * Replaces all free texts (Kdzt) of one customer. The records matching kdzt_key_kund are deleted,
 * then each passed text is inserted with that customer key. A text without a key gets one above
 * the highest key in the list. The first error stops the run and is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
	public class KdztImplementation : ImplementationenBasis<Kdzt, IKdztMapper>, IKdztService
	{
		public KdztImplementation()
			: base(new KdztMapper())
		{
		}

		public KdztImplementation(IKdztMapper mapper)
			: base(mapper)
		{
		}

		public KdztImplementation(IKdztMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdzt> freitexte, int keyKund)
		{
			_PruefeParameter(parameter, freitexte, keyKund);

			// A deletion error ends the call before any insert.
			FehlerObjekt ergebnis = _LoescheFreitexteFuer(parameter, keyKund);
			if (ergebnis.HatFehler())
			{
				return ergebnis;
			}

			foreach (Kdzt freitext in freitexte)
			{
				if (freitext.kdzt_key_kdzt == 0)
				{
					// The maximum covers the whole list, including keys set earlier in this loop.
					// For keys 0, 3, 0 the first text gets 4 and the last gets 5.
					freitext.kdzt_key_kdzt = freitexte.Max(k => k.kdzt_key_kdzt) + 1;
				}

				freitext.kdzt_key_kund = keyKund;
				// Each text is inserted as new whatever its earlier status, because the customer's
				// rows have just been deleted.
				freitext.Status = ElementStatus.Hinzugefuegt;

				ergebnis = _Speichere(parameter, freitext);

				if (ergebnis.HatFehler())
				{
					return ergebnis;
				}
			}

			return ergebnis;
		}

		private FehlerObjekt _Speichere(ServerParameter parameter, Kdzt kdzt)
		{
			Mapper.Speichere(parameter, kdzt);

			return Mapper.AktuelleFehlermeldungen;
		}

		private FehlerObjekt _LoescheFreitexteFuer(ServerParameter parameter, int keyKund)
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
			       		Tabellenfeld = "kdzt_key_kund",
			       		Operator = Operator.Gleich,
			       		Wert = keyKund,
			       		Filtertyp = Filtertyp.Und
			       	};
		}

		private void _PruefeParameter(ServerParameter parameter, IList<Kdzt> freitexte, int keyKund)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			if (freitexte == null)
			{
				throw new ArgumentNullException("freitexte");
			}

			// This check runs before the deletion, so an invalid key changes nothing.
			if (keyKund <= 0)
			{
				throw new ArgumentOutOfRangeException("keyKund");
			}
		}
	}
}
