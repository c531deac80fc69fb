/*
 * WCF service contract for Adre address records, mostly keyed by keyAdre. It offers reading,
 * saving, filtering and a list of all places.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IAdreService : IImplementation<Adre>
    {
        /// <summary>
        /// Returns the first Ansart value, as a short, for the given address key.
        /// </summary>
        [OperationContract]
        short ErmittleErsteAnsartFuer(ServerParameter serverParameter, int keyAdre);

        [OperationContract]
        ObservableCollection<Adre> HoleAdressen(ServerParameter parameter, int keyAdre);

        /// <summary>
        /// Saves the whole collection under one keyAdre and reports the outcome as a FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereAdressen(ServerParameter parameter, ObservableCollection<Adre> adressen, int keyAdre);

        [OperationContract]
        ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        ObservableCollection<Adre> HoleAlleOrte(ServerParameter serverParameter);
    }
}
