using System.Runtime.Serialization;
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Abbildungen.Auswertung
{
    /// <summary>
    /// Ein Filtermakro seiner Maske, in dbo.makro mit makro_formular = "UabFilterMakro".
    /// </summary>
    [DataContract]
    public class UabFilterMakro : Makro
    {
    }
}
