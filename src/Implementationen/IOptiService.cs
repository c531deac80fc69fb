/*
 * Opti service contract that reads option values by int number as bool, int or string. Each type
 * has a plain form and a MitDefault form that takes a fallback value, and there is also a
 * collection read for an optionen string.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IOptiService : IImplementation<Opti>
    {
        [OperationContract]
        bool HoleBoolWert(ServerParameter serverParameter, int option);

        [OperationContract]
        bool HoleBoolWertMitDefault(ServerParameter serverParameter, int option, bool standardwert = false);

        [OperationContract]
        int HoleIntWert(ServerParameter serverParameter, int option);

        [OperationContract]
        int HoleIntWertMitDefault(ServerParameter serverParameter, int option, int standardwert = 0);

        [OperationContract]
        string HoleStringWert(ServerParameter serverParameter, int option);

        /// <summary>
        /// Unlike its bool and int siblings, this overload gives standardwert no default value, so
        /// every caller must pass one explicitly.
        /// </summary>
        [OperationContract]
        string HoleStringWertMitDefault(ServerParameter serverParameter, int option, string standardwert);

        [OperationContract]
        ObservableCollection<Opti> HoleOptionenMitKeyListeFuer(ServerParameter serverParameter, string optionen);
    }
}
