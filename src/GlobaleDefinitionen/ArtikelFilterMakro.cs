using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro seiner Maske, in dbo.makro mit makro_formular = "ArtikelFilterMakro".
    /// </summary>
    [DataContract]
    public class ArtikelFilterMakro : Makro
    {
    }
}
