/*
 * Generic base contract that most service contracts here extend, with T bound to IAbbildung. It
 * provides reads of all records or filtered records, saves of a single element, a list, or a
 * save-or-update keyed by filter, and deletes of one element or by filter. Every OperationContract
 * member takes a ServerParameter first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Operationen, die jeder Service für seine Tabelle anbietet.
    /// </summary>
    [ServiceContract]
    public interface IImplementation<T> where T : IAbbildung
    {
        /// <summary>
        /// This member has no OperationContract, so WCF does not expose it as a service operation.
        /// It can only be called in-process, and it is where an implementation receives an
        /// IDbZugriff.
        /// </summary>
        void InitialisiereImplementation(IDbZugriff dbZugriff);

        [OperationContract]
        ObservableCollection<T> HoleAlle(ServerParameter parameter);

        [OperationContract]
        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        FehlerObjekt Speichere(ServerParameter parameter, T element);

        [OperationContract]
        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<T> liste);

        [OperationContract]
        FehlerObjekt SpeichereOderAktualisiere(ServerParameter parameter, T element, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        FehlerObjekt Loesche(ServerParameter parameter, T element);

        [OperationContract]
        FehlerObjekt LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
    }
}
