using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.gebe (die Einstellungen der Warengruppen, eine Zeile je Mandant).
    /// </summary>
    [DataContract]
    public class Gebe : IAbbildung
    {
        [DataMember]
        public int gebe_mandant { get; set; }

        [DataMember]
        public bool gebe_fedas { get; set; }

        [DataMember]
        public byte? gebe_len_wgru { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
