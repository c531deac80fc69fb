/*
 * Carries the inputs of the till's customer search, with a number range, a postcode range and text
 * fields.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Kundensuche der Kasse; leere Werte schränken nicht ein, * und ? sind Platzhalter.
    /// </summary>
    [DataContract]
    public class StKundSuche
    {
        /// <summary>
        /// This is a plain int, not int? as in StBenuSuche, so an unset bound arrives as 0.
        /// </summary>
        [DataMember]
        public int KundKundVon { get; set; }

        [DataMember]
        public int KundKundBis { get; set; }

        [DataMember]
        public string KundKurzBez { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Land { get; set; }

        /// <summary>
        /// These are strings, so postcodes keep leading zeros; a non-empty value passed to
        /// PlzSuchfilterAnpasser becomes a GroesserGleich or KleinerGleich criterion on adre_plz.
        /// </summary>
        [DataMember]
        public string PlzVon { get; set; }

        [DataMember]
        public string PlzBis { get; set; }

        [DataMember]
        public string Ort { get; set; }

        [DataMember]
        public string Strasse { get; set; }

        [DataMember]
        public string Email { get; set; }
    }
}
