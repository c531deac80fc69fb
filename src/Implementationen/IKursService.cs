/*
 * Kurs service contract with two reads: one by a single hausWaehrung string, and one by a list of
 * currency strings with an optional keySaison.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKursService : IImplementation<Kurs>
    {
        [OperationContract]
        ObservableCollection<Kurs> HoleKursZuWaehrung(ServerParameter parameter, string hausWaehrung);

        /// <summary>
        /// The default of 0 for keySaison is applied by the C# compiler, and only for callers that
        /// compile against this interface.
        /// </summary>
        [OperationContract]
        ObservableCollection<Kurs> HoleSaisonkurseZuWaehrungen(ServerParameter parameter, IList<string> waehrungen, int keySaison = 0);
    }
}
