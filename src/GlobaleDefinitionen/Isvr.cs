using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Eintrag der Serverregistrierung (Tabelle dbo.isvr): Server und Datenbank eines Anmeldenamens.
    /// </summary>
    [DataContract]
    public class Isvr : IAbbildung
    {
        [DataMember, Key]
        public string isvr_userid { get; set; }

        [DataMember]
        public string isvr_servername { get; set; }

        [DataMember]
        public string isvr_datenbankname { get; set; }

        [DataMember]
        public string isvr_haendlerid { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
