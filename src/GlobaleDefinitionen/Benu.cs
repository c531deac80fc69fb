/*
 * Maps a row of dbo.benu as a data contract, with login name, language, password, record type and
 * edit and deletion data.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Benutzer (Tabelle dbo.benu); gelöschte Benutzer haben ein Löschdatum.
    /// </summary>
    [DataContract]
    public class Benu : IAbbildung
    {
        /// <summary>
        /// The key is a short user id, and the row has no mandant column.
        /// </summary>
        [DataMember, Key]
        public short benu_userid { get; set; }

        [DataMember]
        public string benu_name { get; set; }

        [DataMember]
        public string benu_domainlogin { get; set; }

        [DataMember]
        public string benu_sprache { get; set; }

        [DataMember]
        public string benu_passwort { get; set; }

        [DataMember]
        public int? benu_recordtyp { get; set; }

        [DataMember]
        public short benu_editor { get; set; }

        /// <summary>
        /// benu_deldat and benu_deleditor are both nullable and stay null for users who are not
        /// deleted.
        /// </summary>
        [DataMember]
        public DateTime? benu_deldat { get; set; }

        [DataMember]
        public short? benu_deleditor { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
