/*
 * Builds a fresh, unsaved Absa record for a service caller. The public method wraps the private
 * builder, so any exception is logged with the caller's user id and turned into a null result. The
 * builder first asks the mapper for a new identifier. It then fills mandant, editor and edit
 * timestamp from the server parameters, leaves the description empty and gives the record the
 * added status.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    public class AbsaImplementation : ImplementationenBasis<Absa, IAbsaMapper>, IAbsaService
    {
        public AbsaImplementation(IAbsaMapper mapper)
            : base(mapper) { }

        /// <summary>
        /// The parameterless constructor supplies a concrete AbsaMapper, while the other one
        /// accepts any IAbsaMapper from the caller.
        /// </summary>
        public AbsaImplementation()
            : base(new AbsaMapper()) { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Absa ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                // Every exception ends here, including one from the mapper's identifier lookup, so
                // callers must treat a null result as failure.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Absa _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The identifier is fetched before the object is built, so a failing lookup never
            // produces a half-filled record.
            var neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            var absa = new Absa
            {
                absa_mandant = serverParameter.Mandant,
                absa_bez = string.Empty,
                absa_absa = neuesKennzeichen,
                absa_editor = serverParameter.Editor,
                absa_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Hinzugefuegt
            };

            return absa;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
