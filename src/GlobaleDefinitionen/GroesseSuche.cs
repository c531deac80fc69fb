using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Größe (Tabelle dbo.grps) als Treffer der Größensuche, mit dem Bestand und dem Umsatz eines Artikels in ihr,
    /// wo die Suche sie liest.
    /// </summary>
    [DataContract]
    [Table("grps")]
    public class GroesseSuche : Grps
    {
        [DataMember]
        public int Bestand { get; set; }

        [DataMember]
        public int Umsatz { get; set; }
    }
}
