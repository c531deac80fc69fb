/*
 * WCF service contract for Ampl records, adding no operations beyond IImplementation.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAmplService : IImplementation<Ampl>
    {
    }
}
