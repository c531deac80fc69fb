/*
 * Creates and keys Wass records. ErstelleNeuesElement builds a new, unsaved record for the
 * caller's client and editor, with an empty name, a fresh Kennzeichen from the mapper and the
 * current time. If anything fails, it logs the error and returns null. The database key is set
 * separately in the _TrageSchluesselEinIn override, and only for new records. The constructors
 * differ in which of mapper, key generator and session factory are injected; the rest come from
 * the factories.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementsMustBeginWithUpperCaseLetter", Justification = "exakter Tabellenname")]
    public class WassImplementation : ImplementationenBasis<Wass, IWassMapper>, IWassService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        public WassImplementation()
            : this(DatenMapperFabrik.Erzeuge<IWassMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        { }

        public WassImplementation(IWassMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public WassImplementation(IWassMapper mapper)
            : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        public WassImplementation(IWassMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Wass ErstelleNeuesElement(ServerParameter serverParameter)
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

        private Wass _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // The editing time is read through the DatumsBereitsteller.Jetzt delegate. The key
            // field stays unset until _TrageSchluesselEinIn runs.
            return new Wass
            {
                wass_mandant = serverParameter.Mandant,
                wass_bez = string.Empty,
                wass_wass = kennzeichen,
                wass_editor = serverParameter.Editor,
                wass_editdat = DatumsBereitsteller.Jetzt.Invoke(),
                Status = ElementStatus.NeuAngelegt
            };
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Wass element)
        {
            // Existing records keep their key; only records with status NeuAngelegt get one.
            if (element.Status != ElementStatus.NeuAngelegt)
            {
                return;
            }

            // Unlike a generator built with a fixed table name, this one is given the name wass on
            // each call.
            element.wass_key_wass = _SchluesselGenerator.HoleSchluesselFuer(parameter, "wass");
        }
    }
}
