using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Definition einer Spalte einer Artikel- oder Bilderliste.
    /// </summary>
    [DataContract]
    public class ListenDefinition
    {
        [DataMember]
        public int Reihenfolge { get; set; }
    }
}
