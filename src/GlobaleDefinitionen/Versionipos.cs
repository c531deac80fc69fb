/*
 * Carries one row of dbo.versionipos, pairing a version string with its date and Status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.versionipos (eine Programmversion).
    /// </summary>
    [DataContract]
    public class Versionipos : IAbbildung
    {
        [DataMember, Key]
        public string versionipos_version { get; set; }

        /// <summary>
        /// This date is not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime versionipos_datum { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
