/*
 * Carries the inputs of the staff selection, with a decimal number range and single text fields
 * for the address columns.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Personalauswahl; leere Eingaben schränken nicht ein.
    /// </summary>
    [DataContract]
    public class StPersSuchParameter
    {
        /// <summary>
        /// This is a non-nullable decimal, so an unset bound arrives as 0.
        /// </summary>
        [DataMember]
        public decimal PersPersVon { get; set; }

        [DataMember]
        public decimal PersPersBis { get; set; }

        [DataMember]
        public string PersKurzBez { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Land { get; set; }

        /// <summary>
        /// This is a single postcode, unlike the PlzVon and PlzBis range of StKundSuche.
        /// </summary>
        [DataMember]
        public string Plz { get; set; }

        [DataMember]
        public string Ort { get; set; }

        [DataMember]
        public string Strasse { get; set; }

        [DataMember]
        public string Email { get; set; }
    }
}
