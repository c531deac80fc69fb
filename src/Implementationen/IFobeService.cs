/*
 * WCF service contract for Fobe, using the role-permission operations of
 * IBerechtigungImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFobeService : IBerechtigungImplementation<Fobe>
    {
    }
}
