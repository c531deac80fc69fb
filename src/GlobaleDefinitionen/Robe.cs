using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Zuordnung eines Benutzers zu einer Rolle (Tabelle dbo.robe); gelöscht wird je Rolle.
    /// </summary>
    [DataContract]
    public class Robe : IAbbildung
    {
        [DataMember]
        public int robe_mandant { get; set; }

        [DataMember, Key]
        public int robe_key_bero { get; set; }

        [DataMember]
        public short robe_userid { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
