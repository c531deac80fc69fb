/*
 * Serves Brei records over the shared base implementation. It builds blank new elements for the
 * caller's Mandant and fills in their database key only while they are still marked for creation.
 * The visible identifier comes from the mapper when the element is built. The key comes later from
 * the key generator, through the base class hook _TrageSchluesselEinIn.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BreiImplementation : ImplementationenBasis<Brei, IBreiMapper>, IBreiService
    {
        /// <summary>
        /// Supplies keys for new records. Every constructor sets it, either from an argument or
        /// from the backend factory.
        /// </summary>
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        /// <summary>
        /// In the parameterless path, both the mapper and the key generator come from factories.
        /// </summary>
        public BreiImplementation() : this(DatenMapperFabrik.Erzeuge<IBreiMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
            
        }

        public BreiImplementation(IBreiMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public BreiImplementation(IBreiMapper mapper) : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        public BreiImplementation(IBreiMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Brei ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any exception is logged with the caller's user id and turned into a null result, so
            // callers must check for null rather than catch.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Brei _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The identifier is fetched before the object is built, so a mapper failure leaves no
            // half-filled element and the wrapper returns null.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Brei neuesElement = new Brei();
            neuesElement.brei_mandant = serverParameter.Mandant;
            neuesElement.brei_bez = string.Empty;
            neuesElement.brei_brei = neuesKennzeichen;
            neuesElement.brei_editor = serverParameter.Editor;
            neuesElement.brei_editdat = DatumsBereitsteller.Jetzt();
            // This marks the element as not yet stored. The key stays unset here and is filled in
            // by _TrageSchluesselEinIn, which acts only on this status.
            neuesElement.Status = ElementStatus.ZurAnlageBestimmt;
            
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Brei element)
        {
            // Elements that are already stored keep their key, so saving an existing record never
            // draws a new one.
            if (element.Status != ElementStatus.ZurAnlageBestimmt)
            {
                return;
            }
            // The generator is asked for a key by table name, here brei.
            element.brei_key_brei = _SchluesselGenerator.HoleSchluesselFuer(parameter, "brei");
        }
    }
}
