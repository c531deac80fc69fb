/*
 * Declares the WCF contract for Wgru with seven operations. An export returns an Ergebnis<string>,
 * and three operations return ObservableCollections of Wgru split into einstellig, zweistellig and
 * dreistellig. The rest save a warengruppe with its bezeichnung and hierarchy, check whether a
 * warengruppe exists, and check the hierarchy for the server parameters alone, returning a
 * FehlerObjekt.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IWgruService : IImplementation<Wgru>
    {
        [OperationContract]
        Ergebnis<string> WarengruppenExportieren(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Wgru> HoleAlleEinstellig(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Wgru> HoleAlleZweistellig(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<Wgru> HoleAlleDreistellig(ServerParameter parameter);

        [OperationContract]
        FehlerObjekt SpeichereWarengruppeMitHierarchie(ServerParameter parameter, string warengruppe, string warengruppeBez);

        [OperationContract]
        bool WarengruppeExistiert(ServerParameter parameter, string warengruppe);

        [OperationContract]
        FehlerObjekt PruefeWarengruppenhierarchie(ServerParameter serverParameter);
    }
}
