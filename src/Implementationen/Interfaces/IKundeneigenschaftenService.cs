/*
 * Defines a WCF contract that saves a Kunde either on its own or through the caller's IDbZugriff
 * in an existing transaction, with both variants returning FehlerObjekt.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Interfaces
{
    [ServiceContract]
    public interface IKundeneigenschaftenService
    {
        [OperationContract]
        FehlerObjekt Speichere(ServerParameter parameter, Kunde kunde);

        [OperationContract]
        FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Kunde kunde, IDbZugriff dbZugriff);

    }
}
