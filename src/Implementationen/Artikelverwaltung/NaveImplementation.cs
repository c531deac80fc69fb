/*
 * Produces new, unsaved Nave records and fills in their database key when they are saved.
 * ErstelleNeuesElement fetches the next identifier through the mapper and builds a Nave carrying
 * the client, the editor and the current time, with status Neu. The base class then calls
 * _TrageSchluesselEinIn, which asks the key generator for a key only while the element is still
 * Neu. The three constructors only choose where the mapper, the generator and an optional session
 * factory come from.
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
    public class NaveImplementation : ImplementationenBasis<Nave, INaveMapper>, INaveService, IImplementation<Nave>
    {
        #region Membervariable

        /// <summary>
        /// Used only by _TrageSchluesselEinIn. Each constructor fills it, either with the caller's
        /// instance or with one from DatenMapperFabrikBackendBasis.
        /// </summary>
        private readonly ISchluesselGeneratorBasis
            _SchluesselGenerator;

        #endregion

        #region Konstruktoren

        public NaveImplementation() : this(DatenMapperFabrik.Erzeuge<INaveMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public NaveImplementation(INaveMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Hands mapper and session factory to the base class; the generator cannot be passed here
        /// and always comes from the backend factory.
        /// </summary>
        public NaveImplementation(INaveMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Failures while building the element do not reach the caller: the exception is logged
        /// with the user id and null is returned instead.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Nave ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Builds the new element in memory only. Neu marks it for key assignment in
        /// _TrageSchluesselEinIn, and nave_bez starts empty, not null.
        /// </summary>
        private Nave _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var artikelnummer = _HoleNeuesKennzeichen(serverParameter);
            var neuesElement = new Nave
            {
                nave_mandant = serverParameter.Mandant,
                nave_bez = string.Empty,
                nave_nave = artikelnummer,
                nave_editor = serverParameter.Editor,
                nave_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            return neuesElement;
        }

        /// <summary>
        /// The mapper supplies the next identifier for these parameters, which the caller places in
        /// nave_nave.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #endregion
        #region Überschriebene Methoden

        /// <summary>
        /// The Neu check keeps keys of already existing elements intact. The generator request uses
        /// the lower-cased type name, "nave", as its key name.
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Nave element)
        {
            if (element.Status != ElementStatus.Neu)
                return;
            element.nave_key_nave = _SchluesselGenerator.HoleSchluesselFuer(parameter, nameof(Nave).ToLower());
        }

        #endregion
    }
}
