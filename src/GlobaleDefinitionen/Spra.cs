/*
 * Carries one row of dbo.spra, and it holds only the language code and Status, with no mandant
 * property.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Sprachentabelle dbo.spra.
    /// </summary>
    [DataContract]
    public class Spra : IAbbildung
    {
        [DataMember, Key]
        public string spra_spr { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
