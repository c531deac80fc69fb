using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zuordnung (dbo.aeza) mit ihrem Bereich und ihrer Eigenschaft (keine Tabelle).
    /// </summary>
    [DataContract]
    public class ArtikelEigenschaften : IAbbildung
    {
        [DataMember]
        public int AezaKeyAebe { get; set; }

        [DataMember]
        public Aeig Aeig { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
