/*
 * Data contract for dbo.adre. One key value can have several address rows, told apart by type and
 * kind. Beside the three-part key it holds the company, two name lines, country, postcode, town,
 * street and email.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.adre: eine Adresse des Schlüssels adre_key_adre, nach Typ (2 = Kunde) und
    /// Ansprechpartnerart (1 = Hauptadresse).
    /// </summary>
    [DataContract]
    public class Adre : IAbbildung
    {
        [DataMember]
        public int adre_mandant { get; set; }

        /// <summary>
        /// One of three Key parts; adre_typ and adre_ansart must also match to identify a single
        /// row.
        /// </summary>
        [DataMember, Key]
        public int adre_key_adre { get; set; }

        /// <summary>
        /// Compared with AdressenTyp, where KundenAdresseTyp is 2.
        /// </summary>
        [DataMember, Key]
        public byte adre_typ { get; set; }

        [DataMember, Key]
        public short adre_ansart { get; set; }

        [DataMember]
        public string adre_firma { get; set; }

        [DataMember]
        public string adre_name1 { get; set; }

        [DataMember]
        public string adre_name2 { get; set; }

        [DataMember]
        public string adre_land { get; set; }

        [DataMember]
        public string adre_plz { get; set; }

        [DataMember]
        public string adre_ort { get; set; }

        [DataMember]
        public string adre_strasse { get; set; }

        [DataMember]
        public string adre_email { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
