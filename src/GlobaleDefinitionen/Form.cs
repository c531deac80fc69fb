/*
 * Maps one form row of dbo.form, keyed by its string code, with tenant, description, last editor
 * and optional edit date, plus the save status for the mapper.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.form (eine Form).
    /// </summary>
    [DataContract]
    public class Form : IAbbildung
    {
        [DataMember]
        public int form_mandant { get; set; }

        [DataMember, Key]
        public string form_form { get; set; }

        [DataMember]
        public string form_bez { get; set; }

        [DataMember]
        public short form_editor { get; set; }

        [DataMember]
        public DateTime? form_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
