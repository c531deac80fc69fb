using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro seiner Maske, in dbo.makro mit makro_formular = "KerFilterMakro".
    /// </summary>
    [DataContract]
    public class KerFilterMakro : Makro
    {
    }
}
