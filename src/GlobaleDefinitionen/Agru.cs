/*
 * Data contract for an article row of dbo.agru keyed by agru_key_agru. It holds the article
 * number, product group, supplier key and flags marking EDI or manual articles. It also carries
 * agru_editor and the nullable agru_editdat and agru_deldat.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Artikel (Tabelle dbo.agru); ein gelöschter Artikel hat ein Löschdatum.
    /// </summary>
    [DataContract]
    public class Agru : IAbbildung
    {
        [DataMember]
        public int agru_mandant { get; set; }

        [DataMember, Key]
        public int agru_key_agru { get; set; }

        [DataMember]
        public string agru_anr { get; set; }

        [DataMember]
        public string agru_warengrp { get; set; }

        [DataMember]
        public string agru_gg { get; set; }

        /// <summary>
        /// Not nullable, so every article row carries a supplier key.
        /// </summary>
        [DataMember]
        public int agru_key_lief { get; set; }

        [DataMember]
        public bool agru_edi_artikel { get; set; }

        [DataMember]
        public bool agru_manueller_artikel { get; set; }

        [DataMember]
        public short agru_editor { get; set; }

        [DataMember]
        public DateTime? agru_editdat { get; set; }

        /// <summary>
        /// Null means the article is not deleted.
        /// </summary>
        [DataMember]
        public DateTime? agru_deldat { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
