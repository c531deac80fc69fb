using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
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

        /// <summary>
        /// Die Art der Berechtigung (Spalte sybe_art): bei <see cref="Arten.Filiale"/> ist sybe_key_berechtigung der Schlüssel der Filiale.
        /// </summary>
        [DataMember, Column("sybe_art")]
        public int Art { get; set; }

        [DataMember]
        public short sybe_editor { get; set; }

        [DataMember]
        public DateTime? sybe_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }

        public static class Arten
        {
            public const int Filiale = 1;
        }
    }
}
