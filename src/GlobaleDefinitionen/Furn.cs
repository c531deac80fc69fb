/*
 * Maps one trim row of dbo.furn for the data contract: tenant, string code as key, description,
 * and the save status for the mapper.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.furn (eine Furnitur).
    /// </summary>
    [DataContract]
    public class Furn : IAbbildung
    {
        [DataMember]
        public int furn_mandant { get; set; }

        [DataMember, Key]
        public string furn_furn { get; set; }

        [DataMember]
        public string furn_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
