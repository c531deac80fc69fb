/*
 * Saves and reads Akvk rows through the inherited mapper. Each newly added, non-empty row gets an
 * akvk_key_akvk. Rows with no warengroup and all three numeric values zero are left out of the
 * save. The key generator receives the database access in InitialisiereImplementation, which must
 * run before SpeichereListe requests keys. HoleAlleFuerLieferanten forwards a lookup by supplier
 * key to the mapper and turns any exception into a logged, empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class AkvkImplementation : ImplementationenBasis<Akvk, IAkvkMapper>, IAkvkService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        public AkvkImplementation()
            : this(DatenMapperFabrik.Erzeuge<IAkvkMapper>(),
                DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public AkvkImplementation(IAkvkMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public AkvkImplementation(IAkvkMapper mapper, IDbSessionFactory sessionFactory, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// The base is initialised first, then the key generator gets the same database access.
        /// </summary>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Akvk> liste)
        {
            // Only added, non-empty rows get a key. The query runs inside _ErzeugeKeysFuer and
            // sets the keys on the same objects handed to the base on the next line.
            _ErzeugeKeysFuer(parameter, liste.Where(x => x.Status == ElementStatus.Hinzugefuegt).Where(x => !_IstElementLeer(x)));
            // Empty rows are left out of the list passed to the base, regardless of their status.
            return base.SpeichereListe(parameter, liste.Where(x => !_IstElementLeer(x)).ToList());
        }

        private bool _IstElementLeer(Akvk x)
        {
            // A row counts as empty only when akvk_warengrp is null or empty and bis_ek,
            // kalkulation and multiplikator are all zero, so a warengroup alone keeps the row.
            return string.IsNullOrEmpty(x.akvk_warengrp) && x.akvk_bis_ek == 0 && x.akvk_kalkulation == 0 && x.akvk_multiplikator == 0;
        }

        private void _ErzeugeKeysFuer(ServerParameter parameter, IEnumerable<Akvk> hinzugefuegteElemente)
        {
            foreach (var akvk in hinzugefuegteElemente)
            {
                // Requests one key per row for the table name "akvk".
                akvk.akvk_key_akvk = _SchluesselGenerator.HoleSchluesselFuer(parameter, "akvk");
            }
        }

        /// <summary>
        /// Eine Liste der Einstellungen Aufschlagverkaufskalkulation zu einem Lieferanten holen.
        /// </summary>
        /// <param name="serverParameter">der Serverparameter</param>
        /// <param name="keyLief">key lieferant</param>
        /// <returns>Liste mit Einstellungen Aufschlagverkaufskalkulation</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief)
        {
            try
            {
                return Mapper.HoleAlleFuerLieferanten(serverParameter, keyLief);
            }
            catch (Exception e)
            {
                // A null serverParameter is logged with an empty user id. The caller gets an empty
                // list instead of the exception, so a failure looks the same as a supplier with no
                // rows.
                LogSchreiber.SchreibeException(e, serverParameter == null ? string.Empty : serverParameter.UserId, "IPOS");
                return new List<Akvk>();
            }

        }
    }
}
