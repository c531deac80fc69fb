/*
 * Builds a fresh, unsaved Acod record for a service caller. The mapper supplies a new numeric
 * action code, and the server parameters supply mandant and editor. The current time becomes the
 * edit date, the description stays empty and the status is set to added. The public method logs
 * any exception with the caller's user id and then returns null.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    public class AcodImplementation : ImplementationenBasis<Acod, IAcodMapper>, IAcodService
    {
        public AcodImplementation(IAcodMapper mapper)
            : base(mapper) { }

        /// <summary>
        /// Without arguments, a concrete AcodMapper is created; the other constructor lets the
        /// caller supply any IAcodMapper.
        /// </summary>
        public AcodImplementation()
            : base(new AcodMapper()) { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Acod ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                // A null return is the only failure signal callers get; the exception itself is
                // only written to the log.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Acod _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Unlike the Absa variant, the new key here is an int stored in acod_aktionscode.
            var neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            var acod = new Acod
            {
                acod_mandant = serverParameter.Mandant,
                acod_bez = string.Empty,
                acod_aktionscode = neuesKennzeichen,
                acod_editor = serverParameter.Editor,
                acod_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Hinzugefuegt
            };

            return acod;
        }

        private int _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
