using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Spaltendefinition einer Ergebnisliste (dbo.ferg): eine Spalte der Definition ferg_key_ferg eines Listentyps.
    /// </summary>
    [DataContract]
    public class Ferg : IAbbildung
    {
        [DataMember]
        public int ferg_mandant { get; set; }

        [DataMember, Key]
        public int ferg_key_ferg { get; set; }

        [DataMember, Key]
        public string ferg_listentyp { get; set; }

        [DataMember, Key]
        public string ferg_spalte { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
