/*
 * Creates new Jzkz records. The mapper supplies the next byte-valued identifier; client, editor
 * and current time are filled in, the description is empty and the status is new. Exceptions are
 * logged and give null. Other operations come from ImplementationenBasis, with a new JzkzMapper as
 * the default mapper.
 */
using System;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class JzkzImplementation : ImplementationenBasis<Jzkz, IJzkzMapper>, IJzkzService
    {
        public JzkzImplementation(IJzkzMapper mapper) : base(mapper)
        {
        }

        public JzkzImplementation() : base(new JzkzMapper())
        {
        }

        #region IJzkzService
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Jzkz ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                // Null stands for any failure, so callers must check for it.
                return null;
            }
        }

        private Jzkz _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The identifier is a byte, so whatever the mapper returns must fit 0 to 255.
            byte neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // Editor and time are set at creation; the description starts empty.
            Jzkz neuesElement = new Jzkz
            {
                jzkz_mandant = serverParameter.Mandant,
                jzkz_bez = string.Empty,
                jzkz_jzkz = neuesKennzeichen,
                jzkz_editor = serverParameter.Editor,
                jzkz_editdat = DatumsBereitsteller.Jetzt(),
                Status=ElementStatus.Neu
            };
            return neuesElement;
        }

        private byte _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
        #endregion IJzkzService
    }
}
