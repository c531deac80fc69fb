/*
 * Mans service contract adding a read of standard values with bezeichnung and a save of
 * GwvMandantendaten that returns a FehlerObjekt.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMansService : IImplementation<Mans>
    {
        [OperationContract]
        Mans HoleStandardwerteMitBezeichnung(ServerParameter parameter);

        [OperationContract]
        FehlerObjekt SpeichereGwvMandantenstammdaten(ServerParameter parameter, GwvMandantendaten mandantenstammdaten);
    }
}
