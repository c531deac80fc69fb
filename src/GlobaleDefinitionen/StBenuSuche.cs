/*
 * Carries the user-selection inputs to the service, as an optional id range plus text fields for
 * each user column shown in StBenuAuswahl.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Benutzerauswahl; leere Eingaben schränken nicht ein.
    /// </summary>
    [DataContract]
    public class StBenuSuche
    {
        /// <summary>
        /// Both bounds are int?, so either one can be sent as null and is then distinct from 0.
        /// </summary>
        [DataMember]
        public int? UserIdVon { get; set; }

        [DataMember]
        public int? UserIdBis { get; set; }

        [DataMember]
        public string DomainLogin { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Sprache { get; set; }

        [DataMember]
        public string Telefon { get; set; }
    }
}
