/*
 * Maps one row of the land table as a data contract; the string land_land is the key, while
 * land_landnr and land_iso are separate columns.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.land (ein Land).
    /// </summary>
    [DataContract]
    public class Land : IAbbildung
    {
        [DataMember]
        public int land_mandant { get; set; }

        [DataMember, Key]
        public string land_land { get; set; }

        [DataMember]
        public int land_landnr { get; set; }

        [DataMember]
        public string land_iso { get; set; }

        [DataMember]
        public string land_spr { get; set; }

        /// <summary>
        /// A byte, so land_typ holds values from 0 to 255.
        /// </summary>
        [DataMember]
        public byte land_typ { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
