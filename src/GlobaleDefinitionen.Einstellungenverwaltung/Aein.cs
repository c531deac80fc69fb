/*
 * Data contract for dbo.aein with a composite key of aein_kontext and aein_attribut. aein_spalten
 * lists the columns, and three flags say whether the attribute is shown, editable and required. It
 * also carries aein_editor and the nullable aein_edidat.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Einstellungenverwaltung
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.aein (eine Artikeleinstellung: ein Attribut eines Kontexts mit den Spalten, die es zeigt).
    /// </summary>
    [DataContract]
    public class Aein : IAbbildung
    {
        [DataMember]
        public int aein_mandant { get; set; }

        /// <summary>
        /// Together with aein_attribut forms the Key; aein_mandant has no Key attribute.
        /// </summary>
        [DataMember, Key]
        public string aein_kontext { get; set; }

        [DataMember, Key]
        public string aein_attribut { get; set; }

        [DataMember]
        public string aein_spalten { get; set; }

        [DataMember]
        public bool aein_istSichtbar { get; set; }

        [DataMember]
        public bool aein_istEditierbar { get; set; }

        [DataMember]
        public bool aein_istPflichtfeld { get; set; }

        [DataMember]
        public short aein_editor { get; set; }

        [DataMember]
        public DateTime? aein_edidat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
