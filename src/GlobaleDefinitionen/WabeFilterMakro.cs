using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro seiner Maske, in dbo.makro mit makro_formular = "WabeFilterMakro".
    /// </summary>
    [DataContract]
    public class WabeFilterMakro : Makro
    {
    }
}
