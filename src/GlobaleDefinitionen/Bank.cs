/*
 * Maps a row of dbo.bank as a data contract with a type byte and a status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.bank (eine Bankverbindung).
    /// </summary>
    [DataContract]
    public class Bank : IAbbildung
    {
        [DataMember]
        public int bank_mandant { get; set; }

        /// <summary>
        /// The key is composite: bank_key_bank together with bank_nummer, so one owner can hold
        /// several numbered bank entries.
        /// </summary>
        [DataMember, Key]
        public int bank_key_bank { get; set; }

        [DataMember, Key]
        public int bank_nummer { get; set; }

        [DataMember]
        public byte bank_typ { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
