/*
 * Returns one staff member for a selection list, combining person columns from dbo.pers with the
 * address columns of that person's address row.
 */
using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Person des Personals (dbo.pers) mit ihrer Personaladresse (dbo.adre) für eine Auswahl.
    /// </summary>
    [DataContract]
    public class StPersAuswahl : IAbbildung
    {
        [DataMember]
        public int pers_mandant { get; set; }

        /// <summary>
        /// This is a decimal, which matches the decimal PersPersVon and PersPersBis bounds of
        /// StPersSuchParameter.
        /// </summary>
        [DataMember]
        public decimal pers_pers { get; set; }

        [DataMember]
        public string pers_kurz { get; set; }

        /// <summary>
        /// This is null when no deletion date is stored for the person.
        /// </summary>
        [DataMember]
        public DateTime? pers_deldat { get; set; }

        /// <summary>
        /// adre_typ and adre_ansart come from the address row along with the name and location
        /// columns.
        /// </summary>
        [DataMember]
        public byte adre_typ { get; set; }

        [DataMember]
        public short adre_ansart { get; set; }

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
