/*
 * Creates new Nama records and assigns their keys. ErstelleNeuesElement builds an unsaved element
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

    public class NamaImplementation : ImplementationenBasis<Nama, INamaMapper>, INamaService
    {
        #region Felder
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        #endregion

        #region Konstruktoren

        public NamaImplementation()
            : this(DatenMapperFabrik.Erzeuge<INamaMapper>(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        { }

        public NamaImplementation(INamaMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public NamaImplementation(INamaMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        #endregion

        #region IDatenService-Member

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Nama ErstelleNeuesElement(ServerParameter serverParameter)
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

        private Nama _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            Nama neuerNama = new Nama
            {
                nama_mandant = serverParameter.Mandant,
                nama_bez = String.Empty,
                nama_nama = neuesKennzeichen,
                nama_editor = serverParameter.Editor,
                nama_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };

            return neuerNama;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Nama element)
        {
            // Existing elements keep their key; only new ones draw one from the "nama" key
            // sequence.
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }

            element.nama_key_nama = _SchluesselGenerator.HoleSchluesselFuer(parameter, "nama");
        }
    }
}
