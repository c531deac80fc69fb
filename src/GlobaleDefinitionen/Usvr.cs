using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.usvr (die Anmeldung eines Users für den Druck im Browser, in der Datenbank des Servers wie dbo.isvr).
    /// </summary>
    [DataContract]
    public class Usvr : IAbbildung
    {
        [DataMember, Key]
        public string usvr_login { get; set; }

        [DataMember]
        public string usvr_domainlogin { get; set; }

        [DataMember]
        public string usvr_haendlerid { get; set; }

        [DataMember]
        public string usvr_passwort { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
