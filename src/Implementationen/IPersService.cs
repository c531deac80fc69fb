/*
 * Pers service contract adding a filtered read with bezeichnung, a maximum personnel number as a
 * decimal, and an existence check for a decimal number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IPersService : IImplementation<Pers>
    {
        [OperationContract]
        ObservableCollection<Pers> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        decimal ErmittleMaxPersonalnummer(ServerParameter parameter);

        [OperationContract]
        bool IstPersonalnummeVorhanden(ServerParameter parameter, decimal nummer);
    }
}
