/*
 * Produces new, unsaved Okat records and assigns their database key when they are saved.
 * ErstelleNeuesElement obtains the next identifier from the mapper and fills a new Okat with the
 * client, the editor and the current time, setting status Neu. When the base class calls
 * _TrageSchluesselEinIn, the generator is asked for a key only if the element is still Neu. The
 * four constructors just choose whether the mapper, the generator and a session factory are
 * supplied or created through factories.
 */
#region Using

using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;

#endregion Using

namespace Implementationen
{
    public class OkatImplementation : ImplementationenBasis<Okat, IOkatMapper>, IOkatService, IImplementation<Okat>
    {
        #region Membervariable

        /// <summary>
        /// Used by _TrageSchluesselEinIn to obtain new keys. Every one of the four constructors
        /// assigns it.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public OkatImplementation() : this(DatenMapperFabrik.Erzeuge<IOkatMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>()
)
        {
        }

        public OkatImplementation(IOkatMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Mapper-only variant: the base class receives just the mapper, and the generator is
        /// created by the backend factory.
        /// </summary>
        public OkatImplementation(IOkatMapper mapper)
            : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Passes mapper and session factory to the base class; the generator is always taken from
        /// the backend factory here.
        /// </summary>
        public OkatImplementation(IOkatMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Service entry point. An exception while building the element is logged with the user id
        /// and ends in a null return rather than a fault.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Okat ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Builds the object in memory without saving it. Neu enables the later key assignment, and
        /// okat_bez begins empty instead of null.
        /// </summary>
        private Okat _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Okat
            {
                okat_mandant = serverParameter.Mandant,
                okat_bez = string.Empty,
                okat_okat = artikelnummer,
                okat_editor = serverParameter.Editor,
                okat_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// The next identifier for these parameters comes from the mapper; the caller writes it to
        /// okat_okat.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Returns early for anything not marked Neu, so stored keys are not replaced. New elements
        /// get a key requested under "okat", the lower-cased type name.
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Okat element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.okat_key_okat = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Okat).ToLower());
        }

        #endregion
    }
}
