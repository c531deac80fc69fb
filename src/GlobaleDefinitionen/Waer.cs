/*
 * Carries one row of dbo.waer as a data contract, with the currency code as key and two properties
 * mapped onto differently named columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.waer (eine Währung).
    /// </summary>
    [DataContract]
    public class Waer : IAbbildung
    {
        [DataMember, Key]
        public string waer_waer { get; set; }

        /// <summary>
        /// [Column] binds Rundung to waer_rundung and Abzug to waer_abzug, so the property names
        /// differ from the column names.
        /// </summary>
        [DataMember, Column("waer_rundung")]
        public int Rundung { get; set; }

        [DataMember, Column("waer_abzug")]
        public decimal Abzug { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
