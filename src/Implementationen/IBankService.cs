/*
 * WCF service contract for Bank records. It loads a customer's bank data, saves a bank collection
 * and returns the next bank number.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBankService : IImplementation<Bank>
    {
        [OperationContract]
        ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, int keyKund);

        /// <summary>
        /// Saving is keyed by keyAdre, while loading uses keyKund.
        /// </summary>
        [OperationContract]
        FehlerObjekt SpeichereBanken(ServerParameter parameter, ObservableCollection<Bank> banken, int keyAdre);

        [OperationContract]
        int HoleNaechsteBankNummer(ServerParameter serverParameter, int bankKeyBank);
    }
}
