/*
 * WCF service contract for Agru article records. It covers article-number uniqueness and next free
 * number, navigation to the next article, deletion flag, activation, edit timestamp, labels and
 * usage queries.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.ReportObjects;

namespace Implementationen
{
    [ServiceContract]
    public interface IAgruService : IImplementation<Agru>
    {
        /// <summary>
        /// Returns only a bool, so callers learn whether the number is unique but not which record
        /// conflicts.
        /// </summary>
        [OperationContract]
        bool IstDieArtikelnummerEindeutig(ServerParameter serverParameter, string artikelnummer);

        [OperationContract]
        Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru);

        [OperationContract]
        Agru ErmittleNaechstenArtikelFuer(ServerParameter parameter, int keyAgru);

        [OperationContract]
        string ErmittleNaechsteFreieArtikelnummer(ServerParameter serverParameter, string artikelnummer, int startindex, int laenge);

        /// <summary>
        /// These state-changing operations take just the key and report their outcome in a
        /// FehlerObjekt.
        /// </summary>
        [OperationContract]
        FehlerObjekt SetzeLoeschkennzeichenFuer(ServerParameter parameter, int keyAgru);

        [OperationContract]
        FehlerObjekt AktualisiereEditdat(ServerParameter parameter, int keyAgru);

        [OperationContract]
        IList<Etikett> ErmittleEtiketten(ServerParameter serverParameter);

        [OperationContract]
        FehlerObjekt AktiviereFuer(ServerParameter serverParameter, int keyAgru);

        /// <summary>
        /// Both usage queries return plain string lists; the first also takes a digit count
        /// anzahlStellen.
        /// </summary>
        [OperationContract]
        List<string> ErmittleVerwendeteWarengruppen(ServerParameter serverParameter, int anzahlStellen);

        [OperationContract]
        List<string> ErmittleVerwendeteArtikelnummern(ServerParameter serverParameter);
    }
}
