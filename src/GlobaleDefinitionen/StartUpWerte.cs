using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Was der Client beim Start lädt: Lizenz, effektive Berechtigungen des Benutzers und Menü.
    /// </summary>
    [DataContract]
    public class StartUpWerte : IAbbildung
    {
        [DataMember]
        public Lize Lizenz { get; set; }

        [DataMember]
        public BenutzerRolle EffektiveBerechtigungen { get; set; }

        [DataMember]
        public List<Menuepunkt> Menuepunkte { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
