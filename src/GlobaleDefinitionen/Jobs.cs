/*
 * Maps one row of the jobs table as a data contract; jobs_lfdnr is the key, and jobs_datum is a
 * non-nullable date of the job.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle dbo.jobs (ein geplanter Job).
    /// </summary>
    [DataContract]
    public class Jobs : IAbbildung
    {
        [DataMember]
        public int jobs_mandant { get; set; }

        [DataMember, Key]
        public int jobs_lfdnr { get; set; }

        [DataMember]
        public DateTime jobs_datum { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
