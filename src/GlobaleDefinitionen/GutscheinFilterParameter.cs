using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Gutscheinsuche; leere Eingaben schränken nicht ein.
    /// </summary>
    [DataContract]
    public class GutscheinFilterParameter
    {
        /// <summary>
        /// Der Anfang der Gutscheinnummer.
        /// </summary>
        [DataMember]
        public string Nummer { get; set; }

        /// <summary>
        /// Ein <see cref="AnzeigeGutscheinStatus"/> oder ein gespeicherter Status; 0 schränkt nicht ein.
        /// </summary>
        [DataMember]
        public byte Status { get; set; }

        [DataMember]
        public int? KeyGuta { get; set; }

        /// <summary>
        /// Der Kunde, an den der Gutschein verkauft oder von dem er eingelöst wurde.
        /// </summary>
        [DataMember]
        public int? KundKund { get; set; }

        [DataMember]
        public decimal? BetragErstellt { get; set; }

        /// <summary>
        /// Die Filiale, die den Gutschein ausgestellt oder eingelöst hat.
        /// </summary>
        [DataMember]
        public int? KeyFili { get; set; }

        [DataMember]
        public bool NurMitWertGroesser0 { get; set; }

        [DataMember]
        public DateTime? AusgestelltDatumVon { get; set; }

        [DataMember]
        public DateTime? AusgestelltDatumBis { get; set; }

        [DataMember]
        public DateTime? EingeloestDatumVon { get; set; }

        [DataMember]
        public DateTime? EingeloestDatumBis { get; set; }
    }
}
