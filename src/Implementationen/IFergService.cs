/*
 * WCF service contract for Ferg list column definitions. It loads definitions for several list
 * types at once or entries for one type and key, deletes definitions, and builds int-keyed
 * ListenDefinition dictionaries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IFergService : IImplementation<Ferg>
    {
        [OperationContract]
        ObservableCollection<Ferg> HoleSpaltenDefinitionen(ServerParameter parameter, List<string> listenTyp);

        [OperationContract]
        ObservableCollection<Ferg> HoleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg);

        [OperationContract]
        FehlerObjekt LoescheSpaltenDefinitionen(ServerParameter parameter, IList<Ferg> spaltenDefinitionen);

        [OperationContract]
        Dictionary<int, ListenDefinition> HoleListenDefinitionen(ServerParameter parameter, string listentyp, bool inklArtDefinitionen);
    }
}
