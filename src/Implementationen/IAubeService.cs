/*
 * WCF service contract for Aube, using the role-permission operations of
 * IBerechtigungImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAubeService : IBerechtigungImplementation<Aube>
    {
    }
}
