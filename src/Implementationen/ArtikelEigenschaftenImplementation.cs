/*
 * Combines two underlying services into one view of article properties: each Aeza record found for
 * a filter is paired with the Aeig record whose key it references. The lookup runs in two passes.
 * First it loads the Aeza records for the caller's filter, then it runs one Aeig query built from
 * the keys those records carry, so the combined lookup makes exactly two service calls however
 * many records match. Saving goes only to the Aeza service; Aeig records are read here, never
 * written.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementierung des ArtikelEigenschaftenService.
    /// </summary>
    public class ArtikelEigenschaftenImplementation : ImplementationenBasis<ArtikelEigenschaften, IArtikelEigenschaftenMapper>, IArtikelEigenschaftenService
    {
        /// <summary>
        /// Delegates for the two record kinds. They are set once in each constructor and used by
        /// both the save and the combined lookup.
        /// </summary>
        private readonly IAezaService _AezaImplementation;
        private readonly IAeigService _AeigImplementation;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArtikelEigenschaftenImplementation"/> class.
        /// </summary>
        public ArtikelEigenschaftenImplementation() :
            base(DatenMapperFabrik.Erzeuge<IArtikelEigenschaftenMapper>())
        {
            // The parameterless constructor builds both delegate services directly instead of
            // receiving them from the caller.
            _AezaImplementation = new AezaImplementation();
            _AeigImplementation = new AeigImplementation();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArtikelEigenschaftenImplementation"/> class.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        public ArtikelEigenschaftenImplementation(IArtikelEigenschaftenMapper mapper, IAezaService aezaService, IAeigService aeigService) :
            base(mapper)
        {
            _AezaImplementation = aezaService;
            _AeigImplementation = aeigService;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ArtikelEigenschaftenImplementation"/> class.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        /// <param name="aezaService">Die Abhängigkeit.</param>
        /// <param name="aeigService">Die Abhängigkeit.</param>
        /// <param name="sessionFactory">Die Abhängigkeit.</param>
        public ArtikelEigenschaftenImplementation(IArtikelEigenschaftenMapper mapper, IAezaService aezaService, IAeigService aeigService, IDbSessionFactory sessionFactory) :
            base(mapper, sessionFactory)
        {
            _AezaImplementation = aezaService;
            _AeigImplementation = aeigService;
        }

        /// <summary>
        /// Speichert die AEZA-Liste.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        /// <param name="liste">Die Liste als Auflistung.</param>
        /// <returns></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereAezaListe(ServerParameter parameter, IList<Aeza> liste)
        {
            // Passed straight to the Aeza service, so that service's save rules and its returned
            // error object apply unchanged.
            return _AezaImplementation.SpeichereListe(parameter, liste);
        }

        /// <summary>
        /// Holt die Element nach Filterkriterien.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        /// <param name="filterkriterien">Die Filterkriterien.</param>
        /// <returns></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<ArtikelEigenschaften> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // Any exception from either lookup or from the pairing below is logged and turned into
            // a null return, so callers must check for null rather than catch.
            try
            {
                var alleArtikelEigenschaften = new ObservableCollection<ArtikelEigenschaften>();
                var aezaListe = _AezaImplementation.HoleAlleFuerFilter(parameter, filterkriterien);
                // The Aeig query is built from the Aeza result, so these two calls must stay in
                // this order.
                var aeigListe = _AeigImplementation.HoleAlleFuerFilter(parameter, _ErzeugeAeigFilter(aezaListe));
                foreach (var aeza in aezaListe)
                {
                    // Produces one result per Aeza record, in Aeza order. Aeig stays null when no
                    // loaded Aeig has the referenced key; SingleOrDefault throws if two do, which
                    // ends in the catch below.
                    alleArtikelEigenschaften.Add(new ArtikelEigenschaften
                    {
                        AezaKeyAebe = aeza.aeza_key_aebe,
                        Aeig = aeigListe.SingleOrDefault(x => x.aeig_key_aeig == aeza.aeza_key_aeig),
                    });
                }
                return alleArtikelEigenschaften;
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, parameter.UserId, "IPOS");
                return null;
            }
        }
        private IList<Filterkriterium> _ErzeugeAeigFilter(IEnumerable<Aeza> aezaListe)
        {
            // Builds one OR criterion per Aeza record on aeig_key_aeig: for Aeza records
            // referencing keys 5 and 7 this yields aeig_key_aeig = 5 OR aeig_key_aeig = 7.
            // Repeated keys give repeated criteria.
            return aezaListe.Select(
                aeza =>
                    Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.OderFilter, Operator.Gleich, "aeig_key_aeig", aeza.aeza_key_aeig))
                .ToList();
        }
    }
}
