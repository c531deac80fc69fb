using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben, mit denen Gutscheine erzeugt werden: Anzahl Gutscheine mit den Nummern Vorsatz + Startnummer, ...
    /// </summary>
    [DataContract]
    public class GutscheineErzeugenParameter
    {
        [DataMember]
        public int Anzahl { get; set; }

        [DataMember]
        public int Startnummer { get; set; }

        [DataMember]
        public string Vorsatz { get; set; }

        [DataMember]
        public bool FuerVerkauf { get; set; }

        [DataMember]
        public decimal BetragErstellt { get; set; }

        [DataMember]
        public int? KeyGuta { get; set; }

        [DataMember]
        public string GutscheinArtBezeichnung { get; set; }

        [DataMember]
        public int? KeyFili { get; set; }

        [DataMember]
        public int? KassKasse { get; set; }

        [DataMember]
        public DateTime? GueltigVon { get; set; }

        [DataMember]
        public DateTime? GueltigBis { get; set; }

        [DataMember]
        public DateTime ErstelltAm { get; set; }

        [DataMember]
        public string Bemerkung { get; set; }

        /// <summary>
        /// Der Kunde, an den die Gutscheine verkauft sind.
        /// </summary>
        [DataMember]
        public int? KeyKund { get; set; }
    }
}
