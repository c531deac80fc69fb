/*
 * Creates new Naen records and assigns their keys. ErstelleNeuesElement builds an unsaved element
 * with an identifier from the mapper, an empty description and the caller's editor and timestamp.
 * The base class calls _TrageSchluesselEinIn, and only new elements get a key from the key
 * generator.
 */
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{

    public class NaenImplementation : ImplementationenBasis<Naen, INaenMapper>, INaenService
    {
        #region Felder
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        #endregion

        #region Konstruktoren

        public NaenImplementation()
            : this(DatenMapperFabrik.Erzeuge<INaenMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        { }

        public NaenImplementation(INaenMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public NaenImplementation(INaenMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region INaenService-Member

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Naen ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a null result, so callers must check for null.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");

                return null;
            }
        }

        #endregion

        private Naen _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            Naen neuerNaen = new Naen
            {
                naen_mandant = serverParameter.Mandant,
                naen_bez = String.Empty,
                naen_naen = neuesKennzeichen,
                naen_editor = serverParameter.Editor,
                naen_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };

            return neuerNaen;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Naen element)
        {
            // Existing elements keep their key; only new ones draw one from the "naen" key
            // sequence.
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }

            element.naen_key_naen = _SchluesselGenerator.HoleSchluesselFuer(parameter, "naen");
        }
    }
}
