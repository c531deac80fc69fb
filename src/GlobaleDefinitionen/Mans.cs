/*
 * Serializable mapping of one client master row. No property carries a Key attribute, mans_mandant
 * included.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.mans (die Stammdaten eines Mandanten, eine Zeile je Mandant).
    /// </summary>
    [DataContract]
    public class Mans : IAbbildung
    {
        [DataMember]
        public int mans_mandant { get; set; }

        [DataMember]
        public string mans_land { get; set; }

        [DataMember]
        public string mans_spr { get; set; }

        [DataMember]
        public string mans_hauswaer { get; set; }

        /// <summary>
        /// The three gwv decimals are nullable, so a client without these values keeps null rather
        /// than zero; mans_gwv_redgru is plain text.
        /// </summary>
        [DataMember]
        public decimal? mans_gwv_betrag { get; set; }

        [DataMember]
        public decimal? mans_gwv_rabatt_prozent { get; set; }

        [DataMember]
        public decimal? mans_gwv_rabatt_reduziert_prozent { get; set; }

        [DataMember]
        public string mans_gwv_redgru { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
