/*
 * WCF service contract for Ftext records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFtextService : IImplementation<Ftext>
    {
    }
}
