/*
 * Data contract for dbo.ages keyed by the string ages_geschlecht, with its description and Status.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Geschlechtertabelle dbo.ages.
    /// </summary>
    [DataContract]
    public class Ages : IAbbildung
    {
        [DataMember]
        public int ages_mandant { get; set; }

        [DataMember, Key]
        public string ages_geschlecht { get; set; }

        [DataMember]
        public string ages_bez { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
