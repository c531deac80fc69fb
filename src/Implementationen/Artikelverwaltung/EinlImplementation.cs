/*
 * Serves Einl records over the shared base implementation. It creates blank elements for the
 * caller's Mandant and assigns their key only while they are marked for creation. The einl_einl
 * identifier is fetched from the mapper when the element is built. The einl_key_einl key is drawn
 * from the key generator later, through the base class hook.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class EinlImplementation : ImplementationenBasis<Einl, IEinlMapper>, IEinlService
    {
        /// <summary>
        /// Key source for new records. Each constructor sets it, either from an argument or from
        /// the backend factory.
        /// </summary>
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        /// <summary>
        /// Without arguments, both collaborators come from their factories.
        /// </summary>
        public EinlImplementation() : this(DatenMapperFabrik.Erzeuge<IEinlMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
            
        }

        public EinlImplementation(IEinlMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public EinlImplementation(IEinlMapper mapper) : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        public EinlImplementation(IEinlMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Einl ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Exceptions are logged with the caller's user id and become a null result, so callers
            // must test for null.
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

        private Einl _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Fetching the identifier first means a mapper failure produces no element at all.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Einl neuesElement = new Einl();
            neuesElement.einl_mandant = serverParameter.Mandant;
            neuesElement.einl_bez = string.Empty;
            neuesElement.einl_einl = neuesKennzeichen;
            neuesElement.einl_editor = serverParameter.Editor;
            neuesElement.einl_editdat = DatumsBereitsteller.Jetzt();
            // The key is not set here. It is left for _TrageSchluesselEinIn, which only handles
            // elements in this status.
            neuesElement.Status = ElementStatus.ZurAnlageBestimmt;
            
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Einl element)
        {
            // Elements that are already stored keep their existing key, so no key is generated for
            // them.
            if (element.Status != ElementStatus.ZurAnlageBestimmt)
            {
                return;
            }
            // The key is requested for the table name einl.
            element.einl_key_einl = _SchluesselGenerator.HoleSchluesselFuer(parameter, "einl");
        }
    }
}
