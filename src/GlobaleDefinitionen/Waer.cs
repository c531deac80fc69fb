using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.waer (eine Währung).
    /// </summary>
    [DataContract]
    public class Waer : IAbbildung
    {
        [DataMember, Key]
        public string waer_waer { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
