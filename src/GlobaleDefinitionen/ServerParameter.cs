using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Parameter, die der Client bei jedem Aufruf mitschickt: Mandant, Benutzer und die Datenbank des Kunden.
    /// </summary>
    [DataContract]
    public class ServerParameter
    {
        [DataMember]
        public int Mandant { get; set; }

        [DataMember]
        public short Editor { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string DbServer { get; set; }

        [DataMember]
        public string DbName { get; set; }

        [DataMember]
        public string Sprache { get; set; }

        [DataMember]
        public string Haendlerid { get; set; }

        /// <summary>
        /// <value>true</value> für die niederländische Ausgabe von IPOS.
        /// </summary>
        [DataMember]
        public bool IposNl { get; set; }
    }
}
