/*
 * WCF service contract for stored article filter macros, adding retrieval of one macro by its
 * label.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArtikelFilterMakroService : IImplementation<ArtikelFilterMakro>
    {
        [OperationContract]
        ArtikelFilterMakro Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
