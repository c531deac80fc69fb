/*
 * Holds one row of dbo.diku for the data contract: the tenant number, the integer key that alone
 * identifies the row, and the save status for the mapper.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.diku.
    /// </summary>
    [DataContract]
    public class Diku : IAbbildung
    {
        [DataMember]
        public int diku_mandant { get; set; }

        [DataMember, Key]
        public int diku_key_diku { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
