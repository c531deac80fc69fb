/*
 * Serves address records grouped under an adre_key_adre value. Reading builds one equality filter
 * on that column and passes it to the base class's filtered query. Saving stamps the key onto
 * newly added addresses and fills null non-nullable fields, then hands the whole list to the base
 * class's list save. Initialisation passes the database access to the mapper when one is set and
 * always keeps it in _DbZugriff. The remaining operations forward straight to the mapper.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode =
        AspNetCompatibilityRequirementsMode.Allowed)]
    public class AdreImplementation : ImplementationenBasis<Adre, IAdreMapper>, IAdreService
    {
        /// <summary>
        /// The parameterless constructor obtains its mapper from DatenMapperFabrik; the other two
        /// take it, and optionally a session factory, from the caller.
        /// </summary>
        public AdreImplementation() : base(DatenMapperFabrik.Erzeuge<IAdreMapper>()) { }
        public AdreImplementation(IAdreMapper mapper) : base(mapper) { }
        public AdreImplementation(IAdreMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }

        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            // The null check allows initialisation without a mapper; the database access is stored
            // either way.
            if (Mapper != null)
            {
                Mapper.InitialisiereMapper(dbZugriff);
            }
            _DbZugriff = dbZugriff;
        }

        public short ErmittleErsteAnsartFuer(ServerParameter serverParameter, int keyAdre)
        {
            return Mapper.ErmittleErsteAnsartFuer(serverParameter, keyAdre);
        }

        public ObservableCollection<Adre> HoleAdressen(ServerParameter parameter, int keyAdre)
        {
            // For example, keyAdre 42 yields a single criterion selecting rows whose adre_key_adre
            // equals 42.
            IList<Filterkriterium> filterkriterien = _ErstelleAdressfilter(keyAdre);
            ObservableCollection<Adre> adressen = HoleAlleFuerFilter(parameter, filterkriterien);
            return adressen;
        }

        private IList<Filterkriterium> _ErstelleAdressfilter(int keyAdre) {
            IList<Filterkriterium> filterkriterien = new List<Filterkriterium> { _ErzeugeFilterkriterium("adre_key_adre", keyAdre) };
            return filterkriterien;
        }

        private Filterkriterium _ErzeugeFilterkriterium(string tabellenfeld, object wert)
        {
            Filterkriterium keyLagerKriterium = new Filterkriterium
            {
                Filtertyp = Filtertyp.Und,
                Operator = Operator.Gleich,
                Tabellenfeld = tabellenfeld,
                Wert = wert
            };
            return keyLagerKriterium;
        }

        public FehlerObjekt SpeichereAdressen(ServerParameter parameter, ObservableCollection<Adre> adressen, int keyAdre)
        {
            // Both steps run on every element before saving, so SpeichereListe receives a list
            // whose added entries carry the key and whose required fields are filled.
            foreach (var adresse in adressen)
            {
                _SchluesselFuerAdresseEintragen(adresse, keyAdre);
                _SetzeNotNullableFelder(adresse);
            }
            return SpeichereListe(parameter, adressen);
        }

        private void _SchluesselFuerAdresseEintragen(Adre adresse, int key)
        {
            // Only added addresses receive the key; loaded or changed ones keep their stored
            // adre_key_adre, so this method never moves an existing address to another key.
            if (adresse.Status == ElementStatus.Hinzugefuegt)
            {
                adresse.adre_key_adre = key;
            }
        }

        private void _SetzeNotNullableFelder(Adre adresse)
        {
            adresse.SetzeNotNullFelderAufLeerstringWennSieNullSind();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, filterkriterien);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Adre> HoleAlleOrte(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleOrte(serverParameter);
        }
    }
}
