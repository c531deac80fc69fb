using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Service for Hoch elements; each new element gets its key from the key generator only when it
    /// is saved.
    /// </summary>
    public class HochImplementation : ImplementationenBasis<Hoch, IHochMapper>, IHochService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        /// <summary>
        /// Initializes a new instance of the <see cref="HochImplementation"/> class.
        /// </summary>
        public HochImplementation()
            : this(DatenMapperFabrik.Erzeuge<IHochMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="HochImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        /// <param name="schluesselGenerator">Der SchluesselGenerator.</param>
        public HochImplementation(IHochMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="HochImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        public HochImplementation(IHochMapper mapper)
            : base(mapper)
        {
            // Without a generator given, it is taken from the factory, as in the parameterless
            // constructor.
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="HochImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        /// <param name="sessionFactory">Die Abhängigkeit.</param>
        public HochImplementation(IHochMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Erstelles the neues element.
        /// </summary>
        /// <param name="serverParameter">The server parameter.</param>
        /// <returns></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Hoch ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Every failure is logged under the user's ID and turned into null, so callers must
            // handle a null element.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Hoch _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The identifier is fetched from the mapper first, so the new element carries it from
            // the start.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            var hoch = new Hoch()
            {
                hoch_mandant = serverParameter.Mandant,
                hoch_bez = string.Empty,
                hoch_hoch = neuesKennzeichen,
                hoch_editor = serverParameter.Editor,
                hoch_editdat = DatumsBereitsteller.Jetzt()
            };
            // Marking it new makes a later save run _TrageSchluesselEinIn; the key itself is not
            // set here.
            hoch.Status = ElementStatus.Neu;

            return hoch;
        }
        
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        /// <summary>
        /// Trägt den Schlüssel in den Parameter ein, für den der Schlüssel ergänzt werden soll.
        /// </summary>
        /// <param name="parameter">Der Parameter.</param>
        /// <param name="element">Der zu speichernde Parameter.</param>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Hoch element)
        {
            // Elements already stored keep their key; only new ones get one. The base save checks
            // this too, but the guard also covers direct calls.
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }

            // The generator is asked for a key under the name "hoch".
            element.hoch_key_hoch = _SchluesselGenerator.HoleSchluesselFuer(parameter, "hoch");
        }
    }
}
