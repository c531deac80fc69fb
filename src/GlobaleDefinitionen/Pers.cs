/*
 * Serializable mapping of one staff row keyed by the int pers_key_pers. pers_pers is a decimal
 * column beside it, not the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.pers (eine Person des Personals).
    /// </summary>
    [DataContract]
    public class Pers : IAbbildung
    {
        [DataMember]
        public int pers_mandant { get; set; }

        [DataMember, Key]
        public int pers_key_pers { get; set; }

        [DataMember]
        public decimal pers_pers { get; set; }

        [DataMember]
        public string pers_bez { get; set; }

        [DataMember]
        public string pers_kurz { get; set; }

        /// <summary>
        /// This date is nullable, so a row may carry no value here.
        /// </summary>
        [DataMember]
        public DateTime? pers_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
