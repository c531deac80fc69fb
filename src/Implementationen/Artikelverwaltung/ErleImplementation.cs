/*
 * Serves Erle records over the shared base implementation and builds blank new elements for the
 * caller's Mandant, with erle_erlebnis taken from the mapper. It keeps no key generator and
 * overrides no key hook.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ErleImplementation : ImplementationenBasis<Erle, IErleMapper>, IErleService
    {

        public ErleImplementation(IErleMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Default construction builds an ErleMapper directly.
        /// </summary>
        public ErleImplementation() : base(new ErleMapper())
        {

        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Erle ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any exception is logged with the caller's user id and the caller receives null.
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

        private Erle _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // If fetching the identifier fails, no element is built and the wrapper returns null.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Erle neuesElement = new Erle();
            neuesElement.erle_mandant = serverParameter.Mandant;
            neuesElement.erle_bez = string.Empty;
            neuesElement.erle_erlebnis = neuesKennzeichen;
            neuesElement.erle_editor = serverParameter.Editor;
            neuesElement.erle_editdat = DatumsBereitsteller.Jetzt();
            // The status marks the element for creation, and the description starts empty.
            neuesElement.Status = ElementStatus.ZurAnlageBestimmt;
            
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
