/*
 * Carries one dbo.etgr row as a data contract with only mandant and key, plus a Status for the
 * mapper.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.etgr.
    /// </summary>
    [DataContract]
    public class Etgr : IAbbildung
    {
        [DataMember]
        public int etgr_mandant { get; set; }

        [DataMember, Key]
        public int etgr_key_etgr { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
