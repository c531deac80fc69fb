/*
 * Builds new Lage elements without storing them: the public method wraps the private builder,
 * which first asks the mapper for a new Kennzeichen and then fills mandant, editor and edit time
 * from the server parameters. Any exception is logged and turned into a null result.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class LageImplementation : ImplementationenBasis<Lage, ILageMapper>, ILageService
    {
        public LageImplementation(ILageMapper mapper) 
            : base(mapper)
        { }

        public LageImplementation()
            : base(new LageMapper())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Lage ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId);
                // Callers must check for null, since failures are not rethrown.
                return null;
            }
        }

        private Lage _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The mapper is asked before the object exists, so a failure there creates nothing.
            string kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // Status Initial marks the element as new; the description starts empty.
            Lage neuesElement = new Lage
            {
                lage_mandant = serverParameter.Mandant,
                lage_bez = string.Empty,
                lage_lagerplatz = kennzeichen,
                lage_editor = serverParameter.Editor,
                lage_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Initial,
            };
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
