/*
 * Data contract for dbo.acod keyed by the integer acod_aktionscode. Beside the key it holds a
 * description, acod_editor and the nullable acod_editdat, plus the Status of the element.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.acod (einen Aktionscode).
    /// </summary>
    [DataContract]
    public class Acod : IAbbildung
    {
        [DataMember]
        public int acod_mandant { get; set; }

        [DataMember, Key]
        public int acod_aktionscode { get; set; }

        [DataMember]
        public string acod_bez { get; set; }

        [DataMember]
        public short acod_editor { get; set; }

        [DataMember]
        public DateTime? acod_editdat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
