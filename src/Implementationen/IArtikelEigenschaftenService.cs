/*
 * WCF service contract for ArtikelEigenschaften, adding an operation that saves a list of Aeza
 * entries and returns a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArtikelEigenschaftenService : IImplementation<ArtikelEigenschaften>
    {
        [OperationContract]
        FehlerObjekt SpeichereAezaListe(ServerParameter parameter, IList<Aeza> liste);
    }
}
