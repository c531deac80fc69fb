using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Spaltendefinition einer Ergebnisliste (dbo.ferg).
    /// </summary>
    [DataContract]
    public class Ferg : IAbbildung
    {
        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
