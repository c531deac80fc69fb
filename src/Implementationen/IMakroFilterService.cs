/*
 * Makro service contract. FilterSpeichern stores Filterobjekte together with a list of
 * Gruppierungsebene under a Makro, and LadeEinenFilter returns Filterobjekte for a
 * makro_bezeichnung string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMakroFilterService : IImplementation<Makro>
    {
        [OperationContract]
        FehlerObjekt FilterSpeichern(ServerParameter serverParameter, Filterobjekte filterobjekte, List<Gruppierungsebene> gruppierungen, Makro makro);

        [OperationContract]
        Filterobjekte LadeEinenFilter(ServerParameter serverParameter, string makro_bezeichnung);
    }
}
