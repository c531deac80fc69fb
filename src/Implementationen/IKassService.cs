/*
 * Kass service contract. SpeichereKasse returns an Ergebnis instead of the FehlerObjekt that the
 * inherited Speichere returns. HoleSuchergebnisFuer has the same signature as in
 * IIAbbildungSucheService. Two bool queries report whether active entries exist, overall or for
 * one keyFili.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IKassService : IImplementation<Kass>
    {
        [OperationContract]
        Ergebnis SpeichereKasse(ServerParameter serverParameter, Kass kasse);

        [OperationContract]
        Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "");

        [OperationContract]
        bool ExistierenAktiveKassenFuerFiliale(ServerParameter serverParameter, int keyFili);

        [OperationContract]
        bool ExistierenAktiveKassen(ServerParameter serverParameter);
    }
}
