using System;
using ElvoNex;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using ElvoNex.Backend.Basis;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="AnlaService"/>.
    /// </summary>
    public class AnlaImplementation : ImplementationenBasis<Anla, IAnlaMapper>, IAnlaService
    {
        protected readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnlaImplementation"/>-Klasse.
        /// </summary>
        public AnlaImplementation() : this( DatenMapperFabrik.Erzeuge<IAnlaMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>() )
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnlaImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Anla-Mapper für die Datenbankvorgänge.</param>
        public AnlaImplementation(IAnlaMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnlaImplementation"/>-Klasse.
        /// </summary>
        public AnlaImplementation(IAnlaMapper mapper) : base(mapper)
        {
            // Every constructor without a generator argument takes one from the factory, so
            // _SchluesselGenerator is set by each constructor shown.
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AnlaImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper"><see cref="AnlaMapper"/> für die Datenbankvorgänge.</param>
        public AnlaImplementation(IAnlaMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }
        #endregion

        #region Interface:IAnlaService
        /// <summary>
        /// Erstellt ein neuen <see cref="Anla"/> für die Anlage eines neuen Anhangskennzeichen.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Anla ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any exception is logged and null is returned, so callers must treat null as failure.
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

        /// <summary>
        /// Erstellt ein neuen <see cref="Anla"/> für die Anlage eines neuen Anhangskennzeichen.
        /// </summary>
        private Anla _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The code comes from the mapper, while anla_key_anla stays unset here;
            // _TrageSchluesselEinIn assigns it.
            var kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            var anhangskennzeichen = new Anla
                                         {
                                             anla_mandant = serverParameter.Mandant,
                                             anla_bez = string.Empty,
                                             anla_anla = kennzeichen,
                                             anla_editor = serverParameter.Editor,
                                             anla_editdat = DatumsBereitsteller.Jetzt()
                                         };
            // Status Neu is what lets _TrageSchluesselEinIn give this element a key.
            anhangskennzeichen.Status = ElementStatus.Neu;

            return anhangskennzeichen;
        }

        /// <summary>
        /// Holt das nächste gültige Anhangskennzeichen.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
        #endregion Interface:IAnlaService

        #region Sonstiges.
        /// <summary>
        /// Trägt die notwendigen Schlüssel in die Entities ein. 
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="element">Element.</param>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Anla element)
        {
            // Schlüssel nur neu erzeugen, wenn neuer Datensatz!!!
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }

            // The generator is asked for a key under the name "anla". Elements with any other
            // status return early, so an update never replaces an existing key.
            element.anla_key_anla = _SchluesselGenerator.HoleSchluesselFuer(parameter, "anla");
        }
        #endregion Sonstiges.         
    }
}
