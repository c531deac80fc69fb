/*
 * Produces new, unsaved Ofar records and assigns their database key when they are saved.
 * ErstelleNeuesElement gets the next identifier from the mapper and returns a fresh Ofar holding
 * the client, the editor and the current time, marked Neu. The base class later calls
 * _TrageSchluesselEinIn, which fetches a key from the generator only for elements still in that
 * state. The four constructors differ only in whether the mapper, the generator and a session
 * factory come from the caller or from factories.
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
    public class OfarImplementation : ImplementationenBasis<Ofar, IOfarMapper>, IOfarService, IImplementation<Ofar>
    {
        #region Membervariable

        /// <summary>
        /// Key source for _TrageSchluesselEinIn. All four constructors set it, so it is never left
        /// unassigned after construction.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public OfarImplementation() : this(DatenMapperFabrik.Erzeuge<IOfarMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>()
)
        {
        }

        public OfarImplementation(IOfarMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// For callers that have only a mapper: the base class gets the mapper alone, and the
        /// generator is built by the backend factory.
        /// </summary>
        public OfarImplementation(IOfarMapper mapper)
            : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Mapper and session factory go to the base class; the generator is not a parameter and
        /// always comes from the backend factory.
        /// </summary>
        public OfarImplementation(IOfarMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Exceptions from building the element are logged with the caller's user id and replaced
        /// by a null result, which callers must handle.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ofar ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Nothing is saved here. The Neu status is what makes _TrageSchluesselEinIn assign a key
        /// later, and ofar_bez starts as an empty string.
        /// </summary>
        private Ofar _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Ofar
            {
                ofar_mandant = serverParameter.Mandant,
                ofar_bez = string.Empty,
                ofar_ofar = artikelnummer,
                ofar_editor = serverParameter.Editor,
                ofar_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// The next identifier is chosen by the mapper for the given parameters and stored by the
        /// caller in ofar_ofar.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Elements that are not new keep their ofar_key_ofar. For new ones the key is requested
        /// under the lower-cased type name, "ofar".
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Ofar element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.ofar_key_ofar = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Ofar).ToLower());
        }

        #endregion
    }
}
