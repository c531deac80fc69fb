using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Filtermakro seiner Maske, in dbo.makro mit makro_formular = "ExportKundenFilterMakro".
    /// </summary>
    [DataContract]
    public class ExportKundenFilterMakro : Makro
    {
    }
}
