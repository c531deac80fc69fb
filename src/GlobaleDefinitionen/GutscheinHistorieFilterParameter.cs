using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Suche in der Gutscheinhistorie; leere Eingaben schränken nicht ein.
    /// </summary>
    [DataContract]
    public class GutscheinHistorieFilterParameter
    {
        [DataMember]
        public string Gutscheinnummer { get; set; }

        [DataMember]
        public int? KeyKund { get; set; }

        [DataMember]
        public int? KeyFili { get; set; }

        [DataMember]
        public string Bonnr { get; set; }

        [DataMember]
        public DateTime? DatumVon { get; set; }

        [DataMember]
        public DateTime? DatumBis { get; set; }
    }
}
