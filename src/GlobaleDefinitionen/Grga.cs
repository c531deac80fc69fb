/*
 * Maps one size range row of dbo.grga for the data contract: tenant, string code as key,
 * description, and the save status for the mapper.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.grga (ein Größengang).
    /// </summary>
    [DataContract]
    public class Grga : IAbbildung
    {
        [DataMember]
        public int grga_mandant { get; set; }

        [DataMember, Key]
        public string grga_gg { get; set; }

        [DataMember]
        public string grga_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
