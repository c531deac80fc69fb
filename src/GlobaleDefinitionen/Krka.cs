/*
 * Maps one row of the krka table as a data contract; its key is the string krka_kartentyp rather
 * than a number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.krka (eine Kreditkarte).
    /// </summary>
    [DataContract]
    public class Krka : IAbbildung
    {
        [DataMember]
        public int krka_mandant { get; set; }

        [DataMember, Key]
        public string krka_kartentyp { get; set; }

        [DataMember]
        public string krka_bez { get; set; }

        /// <summary>
        /// A non-nullable decimal, so an unset value is 0.
        /// </summary>
        [DataMember]
        public decimal krka_provsatz { get; set; }

        [DataMember]
        public short krka_editor { get; set; }

        [DataMember]
        public DateTime? krka_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
