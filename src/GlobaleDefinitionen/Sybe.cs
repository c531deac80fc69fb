using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Systemberechtigung einer Rolle (Tabelle dbo.sybe).
    /// </summary>
    [DataContract]
    public class Sybe : IAbbildung
    {
        [DataMember]
        public int sybe_mandant { get; set; }

        [DataMember, Key]
        public int sybe_key_bero { get; set; }

        [DataMember, Key]
        public string sybe_key_berechtigung { get; set; }

        [DataMember]
        public short sybe_editor { get; set; }

        [DataMember]
        public DateTime? sybe_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
