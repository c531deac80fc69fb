/*
 * Bundles what one label print needs: the caller's ServerParameter, the article number, the
 * barcode and the current gross sale price.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.ReportObjects
{
    /// <summary>
    /// Die Angaben eines Etiketts für den Etikettendruck.
    /// </summary>
    [DataContract]
    public class Etikett
    {
        [DataMember]
        public ServerParameter ServerParameter { get; set; }

        [DataMember]
        public string Artikelnummer { get; set; }

        [DataMember]
        public string Barcode { get; set; }

        [DataMember]
        public decimal VkAktBrutto { get; set; }
    }
}
