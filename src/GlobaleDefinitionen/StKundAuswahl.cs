/*
 * Returns one hit of the till's customer search, flattening customer columns and address columns
 * into one serializable shape.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Kundensuche der Kasse: ein Kunde (dbo.kund) mit einer Adresse (dbo.adre), keine Tabelle.
    /// </summary>
    [DataContract]
    public class StKundAuswahl : IAbbildung
    {
        [DataMember]
        public int kund_mandant { get; set; }

        /// <summary>
        /// Both kund_key_kund and kund_kund are ints, and no property carries [Key], because this
        /// shape is a search result and not a mapped table.
        /// </summary>
        [DataMember]
        public int kund_key_kund { get; set; }

        [DataMember]
        public int kund_kund { get; set; }

        [DataMember]
        public string kund_kurz { get; set; }

        /// <summary>
        /// The adre_ prefix marks the columns that come from the customer's address row rather than
        /// from dbo.kund.
        /// </summary>
        [DataMember]
        public string adre_name1 { get; set; }

        [DataMember]
        public string adre_name2 { get; set; }

        [DataMember]
        public string adre_land { get; set; }

        [DataMember]
        public string adre_plz { get; set; }

        [DataMember]
        public string adre_ort { get; set; }

        [DataMember]
        public string adre_strasse { get; set; }

        [DataMember]
        public string adre_email { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
