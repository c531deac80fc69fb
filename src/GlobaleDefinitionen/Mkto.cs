/*
 * Serializable mapping of one mail account row, keyed by the int mkto_key_mkto, with its server
 * connection settings and the editor stamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mkto: das Mailkonto eines Marktplatzes; das Kennwort steht verschlüsselt darin.
    /// </summary>
    [DataContract]
    public class Mkto : IAbbildung
    {
        [DataMember]
        public int mkto_mandant { get; set; }

        [DataMember, Key]
        public int mkto_key_mkto { get; set; }

        [DataMember]
        public string mkto_mkto { get; set; }

        [DataMember]
        public string mkto_bez { get; set; }

        /// <summary>
        /// This is a plain int; no enum defines its values here.
        /// </summary>
        [DataMember]
        public int mkto_ssl_tls { get; set; }

        [DataMember]
        public string mkto_format { get; set; }

        /// <summary>
        /// This field is serialized as the enum. A stored number outside its four members still
        /// casts without error.
        /// </summary>
        [DataMember]
        public MailserverVerbindungsart mkto_mailserververbindungsart { get; set; }

        [DataMember]
        public string mkto_mailserver { get; set; }

        [DataMember]
        public string mkto_benutzer { get; set; }

        [DataMember]
        public string mkto_kennwort { get; set; }

        [DataMember]
        public short mkto_editor { get; set; }

        /// <summary>
        /// Unlike the nullable edit dates of other rows, this one is not nullable, so an unset
        /// value is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime mkto_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
