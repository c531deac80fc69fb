/*
 * Adds to the WCF contract for UabFilterMakro, a type from
 * GlobaleDefinitionen.Abbildungen.Auswertung, a Hole that returns one UabFilterMakro for a
 * bezeichnung.
 */
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace Implementationen
{
    [ServiceContract]
    public interface IUabFilterMakroService : IImplementation<UabFilterMakro>
    {
        [OperationContract]
        UabFilterMakro Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
