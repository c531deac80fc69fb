/*
 * WCF service contract for Cein settings of a form, returning either all settings or only the
 * active ones for a given form name.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ICeinService : IImplementation<Cein>
    {
        [OperationContract]
        ObservableCollection<Cein> HoleAlleEinstellungenFuer(ServerParameter serverParameter, string formular);

        [OperationContract]
        ObservableCollection<Cein> HoleAktiveEinstellungenFuer(ServerParameter serverParameter, string formular);
    }
}
