/*
 * WCF service contract for ArtikelVkKonditionen: one operation loads the conditions, and the other
 * saves an element and returns an ArtikelVkKonditionen object.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IArtikelVkKonditionenService : IImplementation<ArtikelVkKonditionen>
    {
        [OperationContract]
        ArtikelVkKonditionen HoleKonditionen(ServerParameter parameter);

        [OperationContract]
        ArtikelVkKonditionen SpeichereKonditionen(ServerParameter parameter, ArtikelVkKonditionen element);
    }
}
