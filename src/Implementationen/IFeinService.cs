/*
 * WCF service contract for Fein, whose type comes from GlobaleDefinitionen.Artikelverwaltung.
 */
using System.ServiceModel;
using GlobaleDefinitionen.Artikelverwaltung;

namespace Implementationen
{
    [ServiceContract]
    public interface IFeinService : IImplementation<Fein>
    {
    }
}
