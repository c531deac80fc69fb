using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Artikelsuche der Kasse; dieselben Zeilen wie die der <see cref="ArtikelSuche"/>.
    /// </summary>
    [DataContract]
    public class RvwArtikelSuche : ArtikelSuche
    {
    }
}
