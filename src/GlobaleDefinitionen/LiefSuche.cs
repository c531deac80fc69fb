using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Lieferant (Tabelle dbo.lief) als Treffer der Lieferantensuche.
    /// </summary>
    [DataContract]
    [Table("lief")]
    public class LiefSuche : Lief
    {
    }
}
