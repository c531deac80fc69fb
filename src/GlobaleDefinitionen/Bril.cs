using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Pfad eines Händlers (Tabelle dbo.bril in der Datenbank des Servers, ohne Mandant) und wann er gespeichert wurde.
    /// </summary>
    [DataContract]
    public class Bril : IAbbildung
    {
        [DataMember, Key]
        public string bril_haendlerid { get; set; }

        [DataMember]
        public string bril_pfad { get; set; }

        [DataMember]
        public DateTime bril_datum { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
