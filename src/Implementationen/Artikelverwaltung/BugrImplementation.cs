/*
 * Serves Bugr records over the shared base implementation and builds blank new elements for the
 * caller's Mandant, with the bugr_grund identifier taken from the mapper. It keeps no key
 * generator and overrides no key hook.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BugrImplementation : ImplementationenBasis<Bugr, IBugrMapper>, IBugrService
    {

        public BugrImplementation(IBugrMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Default construction builds a BugrMapper directly instead of going through a factory.
        /// </summary>
        public BugrImplementation() : base(new BugrMapper())
        {

        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bugr ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Errors are logged with the caller's user id and reported to the caller as a null
            // result instead of an exception.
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

        private Bugr _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // If fetching the identifier fails, no element is built and the wrapper returns null.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Bugr neuesElement = new Bugr();
            neuesElement.bugr_mandant = serverParameter.Mandant;
            neuesElement.bugr_bez = string.Empty;
            neuesElement.bugr_grund = neuesKennzeichen;
            neuesElement.bugr_editor = serverParameter.Editor;
            neuesElement.bugr_editdat = DatumsBereitsteller.Jetzt();
            // The status marks the element for creation, and the description starts empty for the
            // caller to fill in.
            neuesElement.Status = ElementStatus.ZurAnlageBestimmt;
            
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
