/*
 * Lets a client report an error over WCF: the text is written to the server log at error level
 * under the caller's user id, tagged with the fixed source IposClient.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class IlogImplementation : IIlogService
    {
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public void SchreibeLogeintrag(ServerParameter parameter, string fehler)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehler, parameter.UserId, "IposClient");
        }
    }
}
