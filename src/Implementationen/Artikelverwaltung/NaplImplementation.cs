/*
 * Produces new, unsaved Napl records and gives them a database key when they are saved.
 * ErstelleNeuesElement gets the next identifier from the mapper and fills a fresh Napl with the
 * client, the editor and the current time, then marks it Neu. The base class later calls
 * _TrageSchluesselEinIn, which draws a key from the key generator only while the element is still
 * Neu. The constructors only decide where the mapper and the generator come from; the
 * parameterless one builds both through factories.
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
    public class NaplImplementation : ImplementationenBasis<Napl, INaplMapper>, INaplService, IImplementation<Napl>
    {
        #region Membervariable

        /// <summary>
        /// Key source for _TrageSchluesselEinIn. Every constructor sets it, either from the caller
        /// or from DatenMapperFabrikBackendBasis.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public NaplImplementation() : this(DatenMapperFabrik.Erzeuge<INaplMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public NaplImplementation(INaplMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Passes the session factory to the base class but takes no generator, so here the
        /// generator always comes from the backend factory.
        /// </summary>
        public NaplImplementation(INaplMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Service entry point. Any exception while building the element is logged with the
        /// caller's user id and becomes a null result, so callers must check for null rather than
        /// catch.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Napl ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Builds the element in memory only and does not save it. The Neu status is what later
        /// lets _TrageSchluesselEinIn assign a key, and napl_bez starts empty rather than null.
        /// </summary>
        private Napl _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Napl
            {
                napl_mandant = serverParameter.Mandant,
                napl_bez = string.Empty,
                napl_napl = artikelnummer,
                napl_editor = serverParameter.Editor,
                napl_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// The mapper decides the next identifier for the given parameters; the caller stores it in
        /// napl_napl.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Only new elements get a key, so saving an existing element leaves napl_key_napl
        /// unchanged. The generator is asked with the lower-cased type name, "napl".
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Napl element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.napl_key_napl = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Napl).ToLower());
        }

        #endregion
    }
}
