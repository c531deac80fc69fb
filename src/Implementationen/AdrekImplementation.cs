using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [System.ServiceModel.Activation .AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation .AspNetCompatibilityRequirementsMode.Allowed)]
    public class AdrekImplementation : ImplementationenBasis<Adre, IAdreMapper>, IAdreService
    {
        /// <summary>
        /// The factory method is stored in _Erzeuge, not called, and null is passed to the base, so
        /// no mapper exists right after this constructor. The other service classes call Erzeuge at
        /// construction instead.
        /// </summary>
        public AdrekImplementation() : base(null)
        {
            _Erzeuge = DatenMapperFabrik.Erzeuge<IAdreMapper>;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AdrekImplementation"/>.
        /// </summary>
        /// <param name="mapper">Der Mapper.</param>
        public AdrekImplementation(IAdreMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AdrekImplementation"/>.
        /// </summary>
        /// <param name="mapper">Der Mapper.</param>
        /// <param name="sessionFactory">Die Abhängigkeit.</param>
        public AdrekImplementation(IAdreMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {

        }

        /// <summary>
        /// Ermittelt die Ansart, die als erste zu übermittelnde Ansart.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="keyAdre">Der Schlüssel der Adresse.</param>
        /// <returns>Liefert die zu übermittelnmde Ansart.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public short ErmittleErsteAnsartFuer(ServerParameter serverParameter, int keyAdre)
        {
            // Mapper is used directly on the next line, so this call has to run first. With the
            // parameterless constructor no mapper was passed to the base.
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.ErmittleErsteAnsartFuer(serverParameter, keyAdre);
        }

        /// <summary>
        /// Holt alle Adressen zum übergebenen Schlüssel.
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="keyAdre">der Schlüssel der Adresse.</param>
        /// <returns>Liefert die Liste der Adressen zu dem übergebenen Schlüssel.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Adre> HoleAdressen(ServerParameter parameter, int keyAdre)
        {
            // The filter selects the rows whose adre_key_adre equals keyAdre.
            IList<Filterkriterium> adressfilter = _ErstelleAdressfilter(keyAdre);

            return HoleAlleFuerFilter(parameter, adressfilter);
        }

        private IList<Filterkriterium> _ErstelleAdressfilter(int keyAdre)
        {
            var filterkriterien = new List<Filterkriterium>();
            filterkriterien.Add(_ErzeugeFilterkriterium("adre_key_adre", keyAdre));
            return filterkriterien;
        }

        /// <summary>
        /// Builds one AND-combined equality criterion, for example adre_key_adre = 42.
        /// </summary>
        private Filterkriterium _ErzeugeFilterkriterium(string tabellenfeld, object wert)
        {
            var filterKriterium = new Filterkriterium();
            filterKriterium.Filtertyp = Filtertyp.UndFilter;
            filterKriterium.Operator = Operator.Gleich;
            filterKriterium.Tabellenfeld = tabellenfeld;
            filterKriterium.Wert = wert;
            return filterKriterium;
        }

        /// <summary>
        /// Speichert die übergebenen Adressen.
        /// </summary>
        /// <param name="parameter">Server Parameter.</param>
        /// <param name="adressen">Die Adressen als ObservableCollection.</param>
        /// <param name="keyAdre">der Schlüssel der Adresse.</param>
        /// <returns>Liefert einen <see cref="FehlerObjekt" />.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereAdressen(ServerParameter parameter, ObservableCollection<Adre> adressen, int keyAdre)
        {
            // A null collection throws when enumerated. An empty one skips the loop and is still
            // passed on to SpeichereListe.
            foreach (var adresse in adressen)
            {
                _SchluesselFuerAdresseEintragen(adresse, keyAdre);
                _SetzeNotNullableFelder(adresse);
            }

            return SpeichereListe(parameter, adressen);
        }

        /// <summary>
        /// Only addresses with status Neu receive keyAdre. Addresses that already exist keep their
        /// stored key even if keyAdre differs.
        /// </summary>
        private void _SchluesselFuerAdresseEintragen(Adre adresse, int key)
        {
            if (adresse.Status != ElementStatus.Neu)
            {
                return;
            }

            adresse.adre_key_adre = key;
        }

        private void _SetzeNotNullableFelder(Adre adresse)
        {
            // This runs for every address, new or existing, unlike the key assignment.
            adresse.SetzeNotNullFelderAufLeerstringWennSieNullSind();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Runs before Mapper is used, as in the other mapper-based operations.
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.HoleAlleMitBezeichnungFuerFilter(parameter, filterkriterien);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Adre> HoleAlleOrte(ServerParameter serverParameter)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.HoleAlleOrte(serverParameter);
        }
    }
}
