using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mapl: eine Artikelvariante auf einem Marktplatz (mkto), aktiv oder nicht.
    /// </summary>
    [DataContract]
    public class Mapl : IAbbildung
    {
        [DataMember]
        public int mapl_mandant { get; set; }

        [DataMember, Key]
        public int mapl_key_mkto { get; set; }

        [DataMember, Key]
        public int mapl_key_agru { get; set; }

        [DataMember, Key]
        public byte mapl_key_aaus { get; set; }

        [DataMember]
        public bool mapl_aktiv { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
