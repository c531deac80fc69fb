/*
 * WCF contract for Aebe rows, exposing only the inherited generic operations.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAebeService : IImplementation<Aebe>
    {
    }
}
