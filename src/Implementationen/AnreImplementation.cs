/*
 * Stores, updates and deletes Anre records through the base implementation and, when an option
 * marks the database as encrypted, repeats each successful operation through the Anrek service.
 * Each write or delete runs the base operation first, returns its errors unchanged if any occur,
 * and otherwise returns either a new empty FehlerObjekt or the second service's result. Lookups by
 * salutation go to the own mapper when the database is unencrypted and to the Anrek service
 * otherwise. The encryption flag is read once from the option service and cached for the
 * instance's lifetime. InitialisiereImplementation must run before use so that both collaborating
 * services get the same database access.
 */
using ElvoNex;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AnreService"/>.
    /// </summary>
    public class AnreImplementation : ImplementationenBasis<Anre, IAnreMapper>, IAnreService
    {
        /// <summary>
        /// Reads the encryption option; it is also initialised with this instance's database
        /// access.
        /// </summary>
        private readonly IOptiService _OptiService;
        /// <summary>
        /// Receives the second copy of every Anre write and delete, and answers lookups while the
        /// database is encrypted.
        /// </summary>
        private readonly IAnrekService _AnrekService;

        /// <summary>
        /// Cached encryption flag; null until the first check, then fixed for this instance.
        /// </summary>
        private bool? _IstVerschluesselt;

        #region Constructors.

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnreImplementation"/>-Klasse.
        /// </summary>
        public AnreImplementation() : this( DatenMapperFabrik.Erzeuge<IAnreMapper>(), new DbSessionFactory(), new OptiImplementation(), new AnrekImplementation())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnreImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Anre-Mapper für die Datenbankvorgänge.</param>
        public AnreImplementation(IAnreMapper mapper, IDbSessionFactory sessionFactory) : this(mapper, sessionFactory, new OptiImplementation(), new AnrekImplementation() )
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnreImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Anre-Mapper für die Datenbankvorgänge.</param>
        public AnreImplementation(IAnreMapper mapper, IDbSessionFactory sessionFactory, IOptiService optiService, IAnrekService anrekService) : base(mapper, sessionFactory)
        {
            _OptiService = optiService;
            _AnrekService = anrekService;
        }

        #endregion Constructors.

        /// <summary>
        /// Initialisiert die Implementation mit dem <see cref="IDbZugriff"/>.
        /// </summary>
        /// <param name="dbZugriff">Der <see cref="IDbZugriff"/>.</param>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);

            // Both services are passed the same database access as the base, so the follow-up
            // operations use the same connection context as the base operation.
            _OptiService.InitialisiereImplementation(dbZugriff);
            _AnrekService.InitialisiereImplementation(dbZugriff);
        }

        public override FehlerObjekt Speichere(ServerParameter parameter, Anre element)
        {
            // The base save runs first, so the Anrek service is only called after the primary
            // record was stored without error.
            var fehlerobjekt = base.Speichere( parameter, element );
            
            if( fehlerobjekt.HatFehler() )
            {
                return fehlerobjekt;
            }

            // When unencrypted, a fresh FehlerObjekt is returned instead of the base result; this
            // happens only after the base result was checked for errors.
            if( !_DbIstVerschluesselt( parameter ) )
            {
                return new FehlerObjekt();
            }

            // The Anrek service's error object becomes the method's result.
            return _AnrekService.Speichere(parameter, element);
        }

        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Anre> liste)
        {
            // Same sequence as Speichere, applied to the whole list at once.
            var fehlerobjekt = base.SpeichereListe( parameter, liste );

            if( fehlerobjekt.HatFehler() )
            {
                return fehlerobjekt;
            }

            if( !_DbIstVerschluesselt( parameter ) )
            {
                return new FehlerObjekt();
            }

            return _AnrekService.SpeichereListe(parameter, liste);
        }

        public override FehlerObjekt SpeichereOderAktualisiere(ServerParameter parameter, Anre element, IList<Filterkriterium> filterkriterien)
        {
            // The filter criteria are passed unchanged to both the base and the Anrek service.
            var fehlerobjekt = base.SpeichereOderAktualisiere( parameter, element, filterkriterien );

            if( fehlerobjekt.HatFehler() )
            {
                return fehlerobjekt;
            }

            if( !_DbIstVerschluesselt( parameter ) )
            {
                return new FehlerObjekt();
            }

            return _AnrekService.SpeichereOderAktualisiere(parameter, element, filterkriterien);
        }

        public override FehlerObjekt Loesche(ServerParameter parameter, Anre element)
        {
            // Deletion follows the same order: base delete, error check, then the mirrored delete
            // only for an encrypted database.
            var fehlerobjekt = base.Loesche( parameter, element );

            if( fehlerobjekt.HatFehler() )
            {
                return fehlerobjekt;
            }

            if( !_DbIstVerschluesselt( parameter ) )
            {
                return new FehlerObjekt();
            }

            return _AnrekService.Loesche(parameter, element);
        }

        public override FehlerObjekt LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // The same filter removes matching records in the base first and then, if encrypted,
            // in the Anrek service.
            var fehlerobjekt = base.LoescheFuerFilter( parameter, filterkriterien );

            if( fehlerobjekt.HatFehler() )
            {
                return fehlerobjekt;
            }

            if( !_DbIstVerschluesselt( parameter ) )
            {
                return new FehlerObjekt();
            }

            return _AnrekService.LoescheFuerFilter(parameter, filterkriterien);
        }

        private bool _DbIstVerschluesselt(ServerParameter serverParameter)
        {
            // The first call computes and stores the flag; later calls return it without reading
            // the option again, even if their server parameter differs. Example: a first result of
            // false means no later call on this instance reaches the Anrek service.
            return _IstVerschluesselt ?? ( _IstVerschluesselt = _ErmittleObDieDbVerschluesseltIst( serverParameter ) ).Value;
        }

        private bool _ErmittleObDieDbVerschluesseltIst(ServerParameter serverParameter)
        {
            try
            {
                // An unset SpKryDBenc option counts as false.
                var istVerschluesselt = _OptiService.HoleBoolWertMitDefault( serverParameter, OptiZahl.SpKryDBenc, false );
                return istVerschluesselt;
            }
            catch( Exception ex )
            {
                // Any exception is logged and treated as an unencrypted database; through the
                // cache this false stays in effect for the instance.
                LogSchreiber.SchreibeException( ex, serverParameter.UserId, "IPOS" );
                return false;
            }
        }

        #region Interface:IAnreService
        /// <summary>
        /// Liefert alle <see cref="Anre"/>-Objekte für die Angegebene Anrede zurück.
        /// </summary>
        /// <param name="anrede">Die Anrede deren Schlüssel ermittelt werden soll.</param>
        /// <returns>Das Anrede-Objekt mit den gefumdenen Anrede.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Anre> ErmittleSchluesselFuerDieAnrede(ServerParameter serverParameter ,string anrede )
        {
            // Without encryption the own mapper answers directly.
            if( !_DbIstVerschluesselt( serverParameter ) )
            {
                return Mapper.ErmittleSchluesselFuerAnrede(serverParameter, anrede );
            }

            // With encryption the lookup is handed to the Anrek service, which creates its mapper
            // for this request first.
            return _AnrekService.ErmittleSchluesselFuerDieAnrede( serverParameter, anrede );
        }
        #endregion Interface:IAnreService

    }
}
