/*
 * Maps a row of dbo.bldi as a data contract with only a mandant, the key bldi_key_bldi and a
 * status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.bldi.
    /// </summary>
    [DataContract]
    public class Bldi : IAbbildung
    {
        [DataMember]
        public int bldi_mandant { get; set; }

        [DataMember, Key]
        public int bldi_key_bldi { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
