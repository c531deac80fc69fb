/*
 * Creates new Guta records: the mapper supplies the number, then client, editor and current time
 * are filled in and the status is set to new. Exceptions during creation are logged and give null.
 * When a key is to be entered, only records still marked new get one, from the key generator for
 * "guta", so existing records keep theirs.
 */
using System;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class GutaImplementation : ImplementationenBasis<Guta, IGutaMapper>, IGutaService
    {
        #region Attribute
        /// <summary>
        /// Comes from the constructor argument, or from the backend factory when none is given.
        /// </summary>
        protected readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        #endregion

        #region Konstruktoren
        public GutaImplementation() : this(DatenMapperFabrik.Erzeuge<IGutaMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public GutaImplementation(IGutaMapper mapper, ISchluesselGeneratorBasis schluesselGenerator) : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public GutaImplementation(IGutaMapper mapper) : base(mapper)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }
        #endregion

        #region IGutaService
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Guta ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                // Null stands for any failure, including failure to get a new number, so callers
                // must check for it.
                return null;
            }
        }

        private Guta _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The number is fetched before the object is built; if the mapper throws, no element
            // is created.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // Editor and time are set at creation; the description starts empty.
            Guta neuesElement = new Guta
            {
                guta_mandant = serverParameter.Mandant,
                guta_bez = string.Empty,
                guta_nummer = neuesKennzeichen,
                guta_editor = serverParameter.Editor,
                guta_editdat = DatumsBereitsteller.Jetzt(),
                Status=ElementStatus.Neu
            };
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
        #endregion IGutaService

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Guta element)
        {
            // Elements that are not new are left alone, so their existing key is never replaced.
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }
            // The key is requested for the table name "guta" and written into guta_key_guta.
            element.guta_key_guta= _SchluesselGenerator.HoleSchluesselFuer(parameter, "guta");
        }
    }
}
