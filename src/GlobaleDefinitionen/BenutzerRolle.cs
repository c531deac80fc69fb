using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Rolle mit ihren Berechtigungen und Benutzern; ohne Rolle die effektiven Berechtigungen eines Benutzers.
    /// </summary>
    [DataContract]
    public class BenutzerRolle : EffektiveBerechtigungen, IAbbildung
    {
        [DataMember]
        public Bero Rolle { get; set; }

        [DataMember]
        public ObservableCollection<Benu> BenutzerInRolle { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
