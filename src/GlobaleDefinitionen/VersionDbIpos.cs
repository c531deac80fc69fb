using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.versiondbipos (eine Version der Datenbank).
    /// </summary>
    [DataContract]
    public class VersionDbIpos : IAbbildung
    {
        [DataMember, Key]
        public string versiondbipos_version { get; set; }

        [DataMember]
        public DateTime versiondbipos_datum { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
