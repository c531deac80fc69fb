using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Verteilung als Treffer der Suche.
    /// </summary>
    [DataContract]
    public class VertSuche : Vert
    {
    }
}
