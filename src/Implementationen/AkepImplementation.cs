/*
 * Saves and reads Akep rows through the inherited mapper. Before saving, it gives each newly added
 * row a key and leaves out every row whose three numeric values are all zero. The key generator
 * must receive the database access in InitialisiereImplementation before SpeichereListe asks it
 * for keys. HoleEckpreislagen returns the stored rows. If there are none, it builds one fallback
 * row from the currency whose waer_waer equals the given home currency code. That code is passed
 * from HoleEckpreislagen to the filter builder through the _Hauswaehrung field, so the instance
 * holds state per call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class AkepImplementation : ImplementationenBasis<Akep, IAkepMapper>, IAkepService
    {
        /// <summary>
        /// Supplies the akep_key_akep values for added rows and only works after Initialisiere has
        /// been called on it.
        /// </summary>
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        private readonly IWaerMapper _WaerMapper;

        /// <summary>
        /// Written by HoleEckpreislagen and read by _FilterFuerWaehrung, so the filter uses the
        /// code of the call that set it last.
        /// </summary>
        private string _Hauswaehrung;

        public AkepImplementation()
            : this(DatenMapperFabrik.Erzeuge<IAkepMapper>(),
                DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>(),
                DatenMapperFabrik.Erzeuge<IWaerMapper>())
        { }

        public AkepImplementation(IAkepMapper mapper, ISchluesselGeneratorBasis schluesselGenerator, IWaerMapper waerMapper) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
            _WaerMapper = waerMapper;
        }

        public AkepImplementation(IAkepMapper mapper, IDbSessionFactory sessionFactory, ISchluesselGeneratorBasis schluesselGenerator, IWaerMapper waerMapper)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = schluesselGenerator;
            _WaerMapper = waerMapper;
        }

        /// <summary>
        /// The base is initialised first, then the same database access is handed to the key
        /// generator, which needs it before HoleSchluesselFuer can be used.
        /// </summary>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Akep> liste)
        {
            // Keys are requested only for rows marked Hinzugefuegt that are not empty, so an empty
            // new row uses up no key. The query runs inside _ErzeugeKeysFuer and sets the keys on
            // the same objects that the next line passes to the base.
            _ErzeugeKeysFuer(parameter, liste.Where(x => x.Status == ElementStatus.Hinzugefuegt).Where(x => !_IstElementLeer(x)));
            // Empty rows are left out whatever their status, so an existing row whose three values
            // were all set to zero is not passed to the base save.
            return base.SpeichereListe(parameter, liste.Where(x => !_IstElementLeer(x)).ToList());
        }

        private bool _IstElementLeer(Akep x)
        {
            // Example: akep_bis_vk 0, akep_abzug 0 and akep_rundung 0 count as empty, while any
            // single non-zero value keeps the row.
            return x.akep_bis_vk == 0 && x.akep_abzug == 0 && x.akep_rundung == 0;
        }

        private void _ErzeugeKeysFuer(ServerParameter parameter, IEnumerable<Akep> hinzugefuegteElemente)
        {
            foreach (var akep in hinzugefuegteElemente)
            {
                akep.akep_key_akep = _SchluesselGenerator.HoleSchluesselFuer(parameter, "akep");
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Akep> HoleEckpreislagen(ServerParameter serverParameter, string hauswaehrung)
        {
            _Hauswaehrung = hauswaehrung;
            var liste = HoleAlle(serverParameter);
            // A null result and an empty result both fall through to the fallback.
            if (liste != null && liste.Any())
            {
                return liste;
            }
            var waehrung = _HoleHauswaehrung(serverParameter);
            // Without a matching currency record, the caller gets an empty list.
            if (waehrung == null)
            {
                return new List<Akep>();
            }
            // The single fallback row takes decimal.MaxValue as its upper bound, so it covers
            // every sale price. It copies rounding and deduction from the currency, with Rundung
            // cast to byte to fit akep_rundung.
            return new List<Akep> { new Akep { akep_bis_vk = decimal.MaxValue, akep_rundung = (byte) waehrung.Rundung, akep_abzug = waehrung.Abzug } };
        }

        private Waer _HoleHauswaehrung(ServerParameter serverParameter)
        {
            var filter = _FilterFuerWaehrung();
            var liste = _WaerMapper.HoleAlleFuerFilter(serverParameter, filter);
            // When several currencies match, the first one returned is used, and when none match
            // the result is null.
            var waer = liste.FirstOrDefault();
            return waer;
        }

        private IList<Filterkriterium> _FilterFuerWaehrung()
        {
            return new ObservableCollection<Filterkriterium>
            {
                new Filterkriterium
                {
                    // Restricts the currency table to the row whose waer_waer equals
                    // _Hauswaehrung.
                    Filtertyp = Filtertyp.Tabelle,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "waer_waer",
                    Wert = _Hauswaehrung
                }
            };
        }
    }
}
