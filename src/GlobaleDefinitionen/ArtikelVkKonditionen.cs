using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Verkaufskonditionen der Artikel: Eckpreislagen, Zugaben, Verkaufskalkulationen, Rundung, kleinste Münzeinheit,
    /// Reduzierungsgrund der Zugaben und die GWV-Werte des Mandanten (keine eigene Tabelle).
    /// </summary>
    [DataContract]
    public class ArtikelVkKonditionen : IAbbildung
    {
        [DataMember]
        public IList<Akep> Eckpreislagen { get; set; }

        [DataMember]
        public IList<Akzu> Zugaben { get; set; }

        [DataMember]
        public IList<Akvk> Verkaufskonditionen { get; set; }

        [DataMember]
        public Rundungsart Rundungsart { get; set; }

        [DataMember]
        public Kleinstemuenzeinheit KleinsteMuenzeinheit { get; set; }

        [DataMember]
        public string ZugabeReduzierungsgrund { get; set; }

        [DataMember]
        public string ReduzierungsgrundBezeichnung { get; set; }

        [DataMember]
        public GwvMandantendaten Mandantenstammdaten { get; set; }

        [DataMember]
        public FehlerObjekt FehlerObjekt { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
