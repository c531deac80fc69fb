/*
 * Produces new, unsaved Napr records and gives them a database key when they are saved.
 * ErstelleNeuesElement takes the next identifier from the mapper and fills a fresh Napr with the
 * client, the editor and the current time, marked Neu. When the base class calls
 * _TrageSchluesselEinIn, a key is drawn from the generator only for elements still marked Neu. The
 * constructors differ only in where the mapper, the generator and an optional session factory come
 * from.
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
    public class NaprImplementation : ImplementationenBasis<Napr, INaprMapper>, INaprService, IImplementation<Napr>
    {
        #region Membervariable

        /// <summary>
        /// Key source used by _TrageSchluesselEinIn. It is set in every constructor, from the
        /// caller or from DatenMapperFabrikBackendBasis.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public NaprImplementation() : this(DatenMapperFabrik.Erzeuge<INaprMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public NaprImplementation(INaprMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// The session factory goes to the base class; with no generator parameter, the generator
        /// is always created by the backend factory.
        /// </summary>
        public NaprImplementation(INaprMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Any exception from building the element is written to the log with the caller's user id
        /// and turned into null, so a null return means creation failed.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Napr ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Creates the object in memory without saving it. Status Neu is required for the later key
        /// assignment, and napr_bez starts as an empty string.
        /// </summary>
        private Napr _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Napr
            {
                napr_mandant = serverParameter.Mandant,
                napr_bez = string.Empty,
                napr_napr = artikelnummer,
                napr_editor = serverParameter.Editor,
                napr_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// Delegates to the mapper, which determines the next identifier for these parameters; the
        /// result ends up in napr_napr.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Elements not marked Neu return early, so an existing napr_key_napr is never overwritten.
        /// The generator is asked for the key under the lower-cased type name, "napr".
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Napr element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.napr_key_napr = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Napr).ToLower());
        }

        #endregion
    }
}
