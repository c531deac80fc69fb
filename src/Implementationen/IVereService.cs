/*
 * Marks IImplementation<Vere> as a WCF service contract without adding operations.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IVereService : IImplementation<Vere>
    {
    }
}
