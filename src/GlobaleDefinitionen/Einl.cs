/*
 * Maps one insole row of dbo.einl: tenant, integer key, code, description, last editor and edit
 * date, plus the status the mapper reads when saving.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.einl (eine lose Einlegesohle).
    /// </summary>
    [DataContract]
    public class Einl : IAbbildung
    {
        [DataMember]
        public int einl_mandant { get; set; }

        [DataMember, Key]
        public int einl_key_einl { get; set; }

        [DataMember]
        public string einl_einl { get; set; }

        [DataMember]
        public string einl_bez { get; set; }

        [DataMember]
        public short einl_editor { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no edit date.
        /// </summary>
        [DataMember]
        public DateTime? einl_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
