using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.wgru (eine Warengruppe; ihre übergeordneten Gruppen sind die kürzeren Anfänge ihres Kennzeichens).
    /// </summary>
    [DataContract]
    public class Wgru : IAbbildung
    {
        [DataMember]
        public int wgru_mandant { get; set; }

        [DataMember, Key]
        public string wgru_warengrp { get; set; }

        [DataMember]
        public string wgru_bez { get; set; }

        [DataMember]
        public string wgru_kurz { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }

        /// <summary>
        /// Setzt die Werte einer neuen Warengruppe: sie wird angelegt.
        /// </summary>
        public void SetzeStandardwerte()
        {
            Status = ElementStatus.Neu;
        }
    }
}
