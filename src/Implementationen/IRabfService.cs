/*
 * Rabf service contract with three list saves: one inside its own transaction, one without a
 * transaction, and one inside a transaction the caller already holds.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    [ServiceContract]
    public interface IRabfService : IImplementation<Rabf>
    {
        [OperationContract]
        FehlerObjekt SpeichereListeInTransaktion(ServerParameter parameter, IList<Rabf> liste);

        [OperationContract]
        FehlerObjekt SpeichereListeOhneTransaktion(ServerParameter parameter, IList<Rabf> liste);

        /// <summary>
        /// This method has no OperationContract, so it can only be called in-process, where the
        /// caller passes its own IDbZugriff.
        /// </summary>
        FehlerObjekt SpeichereListeInBestehenderTransaktion(ServerParameter parameter, IList<Rabf> liste, IDbZugriff dbZugriff);
    }
}
