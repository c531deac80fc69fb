/*
 * Declares the WCF contract for Sais with eight operations of its own, all taking the server
 * parameters: five return a single Sais, two return an IList of Sais and one returns an
 * ObservableCollection of Sais. The single results cover the current, previous and next season,
 * the one after a given Sais and the one for a new record. The lists combine the current with the
 * previous season, or with both previous and next.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface ISaisService : IImplementation<Sais>
    {
        [OperationContract]
        Sais ErmittleAktuelleSaison(ServerParameter serverParameter);

        [OperationContract]
        Sais ErmittleVorSaison(ServerParameter serverParameter);

        [OperationContract]
        Sais ErmittleNaechsteSaison(ServerParameter serverParameter);

        /// <summary>
        /// The only operation here with an input beyond the server parameters: the Sais to start
        /// from.
        /// </summary>
        [OperationContract]
        Sais ErmittleSaisonNachAngegebenerSaison(ServerParameter serverParameter, Sais saison);

        [OperationContract]
        IList<Sais> ErmittleAktuelleUndVorSaison(ServerParameter serverParameter);

        [OperationContract]
        IList<Sais> ErmittleAktuelleVorUndNachSaison(ServerParameter serverParameter);

        [OperationContract]
        Sais ErmittleSaisonBeiNeuanlage(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Sais> ErmittleSaisonsNachOptionen(ServerParameter serverParameter);
    }
}
