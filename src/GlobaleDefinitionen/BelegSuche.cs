/*
 * Maps selected columns of dbo.kdau for a document search, with a customer reference and a status.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Beleg eines Kundenauftrags (Tabelle dbo.kdau).
    /// </summary>
    [DataContract]
    [Table("kdau")]
    public class BelegSuche : IAbbildung
    {
        [DataMember]
        public int kdau_mandant { get; set; }

        [DataMember]
        public int kdau_key_kdau { get; set; }

        [DataMember]
        public string kdau_beleg { get; set; }

        [DataMember]
        public int kdau_key_kund { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
