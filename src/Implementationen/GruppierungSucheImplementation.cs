/*
 * Builds the list of grouping choices offered to a search. It starts with a fixed block of
 * groupings whose labels come from resources, and six of those labels come from a lazily created
 * property-label provider. It then inserts generated colour-digit, FEDAS and Warengruppe-digit
 * entries at the front and numbers the whole list from 1. The colour entries depend on the colour
 * service and the FEDAS and Warengruppe entries on the first Gebe record. The final order is
 * Warengruppe entries, then FEDAS entries, then colour entries, then the fixed block.
 */
namespace Implementationen
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.ServiceModel;

	using ElvoNex;
	using ElvoNex.Datenzugriff;
	using ElvoNex.Resourcen;

	using GlobaleDefinitionen;
	using GlobaleDefinitionen.Extensions;

	public class GruppierungSucheImplementation : ImplementationenBasis<GruppierungSuche, IGruppierungSucheMapper>, IGruppierungSucheService
	{
		/// <summary>
		/// Public and created on the first HoleSuchergebnis call from that call's parameter; it is
		/// then kept, so later calls reuse the provider built for the first caller.
		/// </summary>
		public IEigenschaftsBezeichnungsBereitsteller EigenschaftsBezeichnungsBereitsteller;

		private readonly IOptiService _OptiImplementation;

		private readonly IGebeService _GebeImplementation;

		private readonly IFarbService _FarbImplementation;

		/// <summary>
		/// Passes a null mapper to the base and builds concrete option, Gebe and colour services.
		/// </summary>
		public GruppierungSucheImplementation()
			: this(null, new OptiImplementation(), new GebeImplementation(), new FarbImplementation())
		{
		}

		/// <summary>
		/// Uses the given mapper and session factory but creates the three services itself, so they
		/// cannot be replaced through this constructor.
		/// </summary>
		public GruppierungSucheImplementation(IGruppierungSucheMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
			_OptiImplementation = new OptiImplementation();
			_GebeImplementation = new GebeImplementation();
			_FarbImplementation = new FarbImplementation();
		}

		public GruppierungSucheImplementation(
			IGruppierungSucheMapper mapper,
			IOptiService optiService,
			IGebeService gebeService,
			IFarbService farbService)
			: base(mapper)
		{
			_GebeImplementation = gebeService;
			_OptiImplementation = optiService;
			_FarbImplementation = farbService;
		}

		private void _EigenschaftsBezeichnungsBereitstellerErzeugenWennNochNichtVorhanden(ServerParameter parameter)
		{
			if (EigenschaftsBezeichnungsBereitsteller == null)
			{
				EigenschaftsBezeichnungsBereitsteller = new EigenschaftsBezeichnungsBereitsteller(parameter, _OptiImplementation);
			}
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<GruppierungSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
		{
			try
			{
				// Must run before the list initializer, because the Absatz, Erlebnisklasse, Form,
				// Futter, Sohle and Weite entries call the provider.
				_EigenschaftsBezeichnungsBereitstellerErzeugenWennNochNichtVorhanden(parameter);

				var result = new ObservableCollection<GruppierungSuche>
					{
						new GruppierungSuche
							{
								// Each fixed entry gets only a key and a label here;
								// AnzeigeSchluessel is assigned later by _NummeriereListe.
								KeyGruppierung = (byte)Gruppierung.Filiale,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Filiale"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Hersteller,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Hersteller"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Saison,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Saison"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Artikelnummer,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Artikelnummer"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Handelsmarke,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Handelsmarke"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Absatz,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Absatz, 
										StaticsResourcen.Resourcen["Absatz"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Branche,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Branche"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Erlebnisklasse,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Erlebnisklasse, 
										StaticsResourcen.Resourcen["Erlebnis"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Form,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Form, 
										StaticsResourcen.Resourcen["Form"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Futter,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Futter, 
										StaticsResourcen.Resourcen["Futter"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Material,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Material"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Risikoklasse,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Risiko"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Preisklasse,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Preislage"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Sohle,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Sohle, 
										StaticsResourcen.Resourcen["Sohle"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Weite,
								GruppierungBezeichnung =
									EigenschaftsBezeichnungsBereitsteller.ErmittelBezeichnung(
										GruppierungsebeneTyp.Weite, 
										StaticsResourcen.Resourcen["Weite"])
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Tag,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Tag"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Lagerplatz,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Lagerplatz"]
							},
						new GruppierungSuche
							{
								KeyGruppierung = (byte)Gruppierung.Disposaison,
								GruppierungBezeichnung = StaticsResourcen.Resourcen["Disposaison"]
							}
					};

				// Each of these methods inserts at index 0, so an entry added later ends up in
				// front of earlier ones. The FEDAS and Warengruppe entries therefore come before
				// the colour entries.
				_FuegeFarbenHinzu(parameter, result);
				_FuegeFedasUndWarengruppenHinzu(parameter, result);
				_FuegeNLFelderHinzu(parameter, result);

				// Numbering has to follow all insertions, because every insert at 0 shifts the
				// positions of the entries already present.
				_NummeriereListe(result);

				return result;
			}
			catch (Exception ex)
			{
				// The exception is logged with the user id and then rethrown with `throw;`, which
				// keeps the original stack trace for the caller.
				LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
				throw;
			}
		}

		private void _NummeriereListe(System.Collections.Generic.IEnumerable<GruppierungSuche> liste)
		{
			// AnzeigeSchluessel reflects the final list position, starting at 1; for 3 Warengruppe
			// entries, the first of them gets 1 and the third gets 3.
			int anzeigeSchluessel = 1;
			foreach (GruppierungSuche gruppierung in liste)
			{
				gruppierung.AnzeigeSchluessel = anzeigeSchluessel++;
			}
		}

		private void _FuegeNLFelderHinzu(ServerParameter parameter, ObservableCollection<GruppierungSuche> liste)
		{
		}

		private void _FuegeFarbenHinzu(ServerParameter parameter, ObservableCollection<GruppierungSuche> liste)
		{
			// If the colour service returns no elements, no colour entries are added.
			var farben = _FarbImplementation.HoleAlle(parameter);

			if (!farben.HatElemente())
			{
				return;
			}

			// The number of colour entries equals the longest colour code. For example, if the
			// longest farb_farbe has length 3, this adds entries for digits 1, 2 and 3.
			int anzahlStellenDerFarbe = farben.Max(x => x.farb_farbe.Length);

			// Counting down while inserting at 0 leaves the entries in ascending order, 1 first;
			// GruppierungSchluessel holds the digit count.
			for (byte i = (byte)anzahlStellenDerFarbe; i > 0; i--)
			{
				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.Farbe,
							GruppierungBezeichnung =
								string.Format(
									"{0}. {1}-{2}", 
									StaticsResourcen.Resourcen["Farbe"], 
									i, 
									StaticsResourcen.Resourcen["Stellig"]),
							GruppierungSchluessel = i
						});
			}
		}

		private void _FuegeFedasUndWarengruppenHinzu(ServerParameter parameter, ObservableCollection<GruppierungSuche> liste)
		{
			// Only the first Gebe record is read, both for the FEDAS flag and for the Warengruppe
			// length. With no records, neither FEDAS nor Warengruppe entries are added.
			var gebe = _GebeImplementation.HoleAlle(parameter);

			if (!gebe.HatElemente())
			{
				return;
			}

			// Inserting Kategorie first and Untergruppe last at index 0 yields the order
			// Untergruppe, Hauptgruppe, Erlebnisbereich, Kategorie.
			if (gebe.First().gebe_fedas == true)
			{
				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.FedasHierarchie,
							GruppierungSchluessel = (byte)FedasHierarchie.Kategorie,
							GruppierungBezeichnung = StaticsResourcen.Resourcen["Kategorie"]
						});

				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.FedasHierarchie,
							GruppierungSchluessel = (byte)FedasHierarchie.Erlebnisbereich,
							GruppierungBezeichnung = StaticsResourcen.Resourcen["Erlebnisbereich"]
						});

				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.FedasHierarchie,
							GruppierungSchluessel = (byte)FedasHierarchie.Hauptgruppe,
							GruppierungBezeichnung = StaticsResourcen.Resourcen["Hauptgruppe"]
						});

				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.FedasHierarchie,
							GruppierungSchluessel = (byte)FedasHierarchie.Untergruppe,
							GruppierungBezeichnung = StaticsResourcen.Resourcen["Untergruppe"]
						});
			}

			// This runs whether or not FEDAS is set, so the Warengruppe entries are placed in
			// front of any FEDAS entries.
			_FuegeWarenGruppenHinzu(liste, gebe.First());
		}

		private void _FuegeWarenGruppenHinzu(ObservableCollection<GruppierungSuche> liste, Gebe gebe)
		{
			const byte DEFAULT_LAENGE = 3;
			byte laenge = DEFAULT_LAENGE;

			// The configured length is used only when the FEDAS flag is false and gebe_len_wgru
			// has a value. Otherwise the default of 3 applies, which gives entries for digits 1 to
			// 3.
			if (gebe.gebe_fedas == false && gebe.gebe_len_wgru.HasValue)
			{
				laenge = gebe.gebe_len_wgru.Value;
			}

			// As with colours, counting down and inserting at 0 gives ascending digits; a
			// configured length of 0 adds no entries.
			for (byte i = laenge; i > 0; i--)
			{
				liste.Insert(
					0,
					new GruppierungSuche
						{
							KeyGruppierung = (byte)Gruppierung.Warengruppe,
							GruppierungBezeichnung = string.Format(
								"{0} {1}-{2}", 
								StaticsResourcen.Resourcen["Warengr"],
								i, 
								StaticsResourcen.Resourcen["Stellig"]),
							GruppierungSchluessel = i
						});
			}
		}
	}
}
