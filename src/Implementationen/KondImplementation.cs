/*
 * Creates and keys Kond records on top of the generic ImplementationenBasis persistence.
 * ErstelleNeuesElement builds an unsaved Kond whose kond_kond value comes from the mapper. The
 * override _TrageSchluesselEinIn assigns a generated key only to elements still marked Neu and
 * leaves all others unchanged.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KondImplementation : ImplementationenBasis<Kond, IKondMapper>, IKondService
    {
        /// <summary>
        /// Supplies kond_key_kond values; every constructor sets it, either from the argument or
        /// from DatenMapperFabrikBackendBasis.
        /// </summary>
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        public KondImplementation()
            : this(DatenMapperFabrik.Erzeuge<IKondMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public KondImplementation(IKondMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public KondImplementation(IKondMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            // This constructor takes no generator argument, so it creates one the same way the
            // parameterless constructor does.
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Kond ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                // Any failure, including one from the mapper, is logged under the caller's UserId
                // with the tag "IPOS". The caller then receives a null element instead of a fault.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Kond _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            var kond = new Kond();
            kond.kond_mandant = serverParameter.Mandant;
            kond.kond_bez = string.Empty;
            kond.kond_kond = neuesKennzeichen;
            kond.kond_editor = serverParameter.Editor;
            kond.kond_editdat = DatumsBereitsteller.Jetzt();
            // Neu marks the element as not yet stored, which _TrageSchluesselEinIn checks before
            // assigning a key.
            kond.Status = ElementStatus.Neu;
            return kond;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        #region Overrides of ImplementationenBasis<Kond>
        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Kond element)
        {
            // Existing elements keep their key; only Neu elements receive a fresh one, requested
            // from the generator under the name "kond".
            if (element.Status != ElementStatus.Neu)
                return;
            element.kond_key_kond = _SchluesselGenerator.HoleSchluesselFuer(parameter, "kond");
        }
        #endregion
    }
}
