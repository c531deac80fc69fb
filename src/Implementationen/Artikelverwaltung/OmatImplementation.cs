/*
 * Produces new, unsaved Omat records and fills in their database key when they are saved.
 * ErstelleNeuesElement asks the mapper for the next identifier and returns a fresh Omat holding
 * the client, the editor and the current time, marked Neu. The base class later calls
 * _TrageSchluesselEinIn, which requests a key from the generator only while the element is still
 * Neu. The four constructors differ only in where the mapper, the generator and an optional
 * session factory come from.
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
    public class OmatImplementation : ImplementationenBasis<Omat, IOmatMapper>, IOmatService, IImplementation<Omat>
    {
        #region Membervariable

        /// <summary>
        /// Key source for _TrageSchluesselEinIn. It is assigned in all four constructors, either
        /// from the caller or from DatenMapperFabrikBackendBasis.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public OmatImplementation() : this(DatenMapperFabrik.Erzeuge<IOmatMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>()
)
        {
        }

        public OmatImplementation(IOmatMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// For callers with only a mapper: it goes to the base class, and the generator is built by
        /// the backend factory.
        /// </summary>
        public OmatImplementation(IOmatMapper mapper)
            : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Mapper and session factory are given to the base class; the generator has no parameter
        /// here and always comes from the backend factory.
        /// </summary>
        public OmatImplementation(IOmatMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Building the element never throws to the caller: exceptions are logged with the user id
        /// and the method returns null.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Omat ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Creates the element in memory only. Status Neu is what later triggers key assignment,
        /// and omat_bez starts as an empty string.
        /// </summary>
        private Omat _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Omat
            {
                omat_mandant = serverParameter.Mandant,
                omat_bez = string.Empty,
                omat_omat = artikelnummer,
                omat_editor = serverParameter.Editor,
                omat_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// The mapper picks the next identifier for the given parameters; the caller puts it in
        /// omat_omat.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Existing elements keep their omat_key_omat. New ones get a key requested under the
        /// lower-cased type name, "omat".
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Omat element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.omat_key_omat = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Omat).ToLower());
        }

        #endregion
    }
}
