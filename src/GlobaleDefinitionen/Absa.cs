/*
 * Data contract for dbo.absa keyed by the string absa_absa. Beside the key it holds a description,
 * absa_editor and the nullable absa_editdat, plus the Status of the element.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.absa (ein Absatz).
    /// </summary>
    [DataContract]
    public class Absa : IAbbildung
    {
        [DataMember]
        public int absa_mandant { get; set; }

        [DataMember, Key]
        public string absa_absa { get; set; }

        [DataMember]
        public string absa_bez { get; set; }

        [DataMember]
        public short absa_editor { get; set; }

        [DataMember]
        public DateTime? absa_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
