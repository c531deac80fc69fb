/*
 * Answers receipt-position searches in one of two ways. Text without a dot goes straight to the
 * mapper as a text search. Text with a dot is split by the IBonEingabeBearbeiter into branch,
 * register, register start and receipt number. Those parts become filter criteria that go through
 * the base class's HoleAlleFuerFilter. The split values stay in the edit helper between
 * _ZerlegeEingabe and _ErstelleSucheFilter, so that order is required.
 */
namespace Implementationen
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	using ElvoNex.Datenzugriff;

	using GlobaleDefinitionen;

	public class KabpSucheImplementation : ImplementationenBasis<KabpSuche, IKabpSucheMapper>, IKabpSucheService
    {
        /// <summary>
        /// Holds the parsed parts of the last dotted input; _ErstelleSucheFilter reads them after
        /// _ZerlegeEingabe has filled them.
        /// </summary>
        private readonly IBonEingabeBearbeiter _EingabeBearbeiter;

        public KabpSucheImplementation()
            : this(null)
        {
            // The mapper is null at first, and the base's _Erzeuge is set to the factory delegate
            // for IKabpSucheMapper.
            _Erzeuge = DatenMapperFabrik.Erzeuge<IKabpSucheMapper>;
        }

        public KabpSucheImplementation(IKabpSucheMapper mapper)
            : this(mapper, new BonEingabeBearbeiter())
        {
        }

        public KabpSucheImplementation(IKabpSucheMapper mapper, IBonEingabeBearbeiter eingabeBearbeiter)
            : base(mapper)
        {
            _EingabeBearbeiter = eingabeBearbeiter;
        }

        public KabpSucheImplementation(IKabpSucheMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public override ObservableCollection<KabpSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            // Any dot switches to the filter path; maximaleAnzahlTreffer is not passed to either
            // path.
            if (!suchText.Contains("."))
            {
                _ErstelleBenoetigtenMapper(parameter);
                return Mapper.HoleAlleFuerSuchText(parameter, suchText);
            }

            _ZerlegeEingabe(suchText);

            return HoleAlleFuerFilter(parameter, _ErstelleSucheFilter());
        }

        private void _ZerlegeEingabe(string suchText)
        {
            _EingabeBearbeiter.ZerlegeEingabe(suchText);
        }

        private IList<Filterkriterium> _ErstelleSucheFilter()
        {
            // These two criteria are always present: kabk_bonart must equal 1 and kabp_pos_ref
            // must be less than 255.
            var suchFilter = new List<Filterkriterium>
                                 {
                                     Filterkriterium.FilterkriteriumFuer(
                                         Filtertyp.Gleich,
                                         Operator.Gleich,
                                         "kabk_bonart",
                                         1),
                                     Filterkriterium.FilterkriteriumFuer(
                                         Filtertyp.Gleich,
                                         Operator.KleinerAls,
                                         "kabp_pos_ref",
                                         255)
                                 };

            // Each parsed part adds a criterion only when it is greater than 0, so a zero or empty
            // part leaves that column unrestricted.
            if (_EingabeBearbeiter.Filiale > 0)
            {
                suchFilter.Add(
                    Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.Gleich,
                        Operator.Gleich,
                        "fili_fili",
                        _EingabeBearbeiter.Filiale));
            }

            if (_EingabeBearbeiter.Kasse > 0)
            {
                suchFilter.Add(
                    Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.Gleich,
                        Operator.Gleich,
                        "kabp_kasse",
                        _EingabeBearbeiter.Kasse));
            }

            if (_EingabeBearbeiter.Kassenstart > 0)
            {
                suchFilter.Add(
                    Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.Gleich,
                        Operator.Gleich,
                        "kabk_key_kast",
                        _EingabeBearbeiter.Kassenstart));
            }

            if (_EingabeBearbeiter.Bon > 0)
            {
                suchFilter.Add(
                    Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.Gleich,
                        Operator.Gleich,
                        "kabp_bonnr",
                        _EingabeBearbeiter.Bon));
            }

            return suchFilter;
        }
    }
}
