/*
 * WCF service contract, via System.ServiceModel, for barcode search; unlike IBarcodeSucheService,
 * the operation also takes a byte option.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IBarcodeSucher : IImplementation<ArtikelSuche>
    {
        [OperationContract]
        IList<ArtikelSuche> HoleSuchergebnis(ServerParameter parameter, string suchtext, byte option);
    }
}
