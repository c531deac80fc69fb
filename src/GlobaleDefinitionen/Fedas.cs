/*
 * Flattens one FEDAS number into code and description pairs for category, experience area, main
 * group and subgroup, plus a text and the full number. No property carries a Key attribute, so
 * nothing marks an identity field.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine FEDAS-Nummer mit den Kennzeichen und Bezeichnungen ihrer Stufen (keine Tabelle).
    /// </summary>
    [DataContract]
    public class Fedas : IAbbildung
    {
        [DataMember]
        public string FkatWert { get; set; }

        [DataMember]
        public string FkatBezeichnung { get; set; }

        [DataMember]
        public string FerlWert { get; set; }

        [DataMember]
        public string FerlBezeichnung { get; set; }

        [DataMember]
        public string FhptWert { get; set; }

        [DataMember]
        public string FhptBezeichnung { get; set; }

        [DataMember]
        public string FuntWert { get; set; }

        [DataMember]
        public string FuntBezeichnung { get; set; }

        /// <summary>
        /// Only a description, with no code of its own beside it.
        /// </summary>
        [DataMember]
        public string FtextBezeichnung { get; set; }

        /// <summary>
        /// The whole number, next to its per-level parts above.
        /// </summary>
        [DataMember]
        public string FedasWert { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
