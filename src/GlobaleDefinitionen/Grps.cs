/*
 * Maps one size of a size range from dbo.grps; range code and position together form the key, so
 * within one range each position from 0 to 255 holds at most one size.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Größe eines Größengangs (Tabelle dbo.grps), nach ihrer Position.
    /// </summary>
    [DataContract]
    public class Grps : IAbbildung
    {
        [DataMember]
        public int grps_mandant { get; set; }

        [DataMember, Key]
        public string grps_gg { get; set; }

        [DataMember, Key]
        public byte grps_pos_ref { get; set; }

        [DataMember]
        public string grps_groesse { get; set; }

        /// <summary>
        /// A second text kept apart from the size itself.
        /// </summary>
        [DataMember]
        public string grps_druck { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
