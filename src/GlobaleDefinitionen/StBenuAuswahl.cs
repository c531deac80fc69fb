/*
 * Carries one user row for a selection list, and [Table("benu")] maps the class to table benu even
 * though its name differs.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Benutzer (Tabelle dbo.benu) für eine Auswahl.
    /// </summary>
    [DataContract]
    [Table("benu")]
    public class StBenuAuswahl : IAbbildung
    {
        /// <summary>
        /// No property here carries [Key], and benu_userid is a short while StBenuSuche bounds it
        /// with int? values.
        /// </summary>
        [DataMember]
        public short benu_userid { get; set; }

        /// <summary>
        /// This is null when no deletion date is stored for the user.
        /// </summary>
        [DataMember]
        public DateTime? benu_deldat { get; set; }

        [DataMember]
        public string benu_domainlogin { get; set; }

        [DataMember]
        public string benu_email { get; set; }

        [DataMember]
        public string benu_login { get; set; }

        [DataMember]
        public string benu_name { get; set; }

        [DataMember]
        public string benu_sprache { get; set; }

        [DataMember]
        public string benu_telefon { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
