using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Lieferant (Tabelle dbo.lief) für eine Auswahl.
    /// </summary>
    [DataContract]
    [Table("lief")]
    public class StLiefAuswahl : Lief
    {
    }
}
