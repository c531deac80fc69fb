/*
 * Mebe service contract built on IBerechtigungImplementation rather than IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMebeService : IBerechtigungImplementation<Mebe>
    {
    }
}
