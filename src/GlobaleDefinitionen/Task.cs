/*
 * Carries one row of dbo.task as a data contract, holding its name, whether it is active and
 * whether it repeats, and when it last ran.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Task des Kunden (dbo.task): die Art (<see cref="Tasks"/>) ist der Schlüssel.
    /// </summary>
    [DataContract]
    public class Task : IAbbildung
    {
        [DataMember]
        public int task_mandant { get; set; }

        /// <summary>
        /// The short task_vorgang is the only [Key], and task_mandant is not part of it.
        /// </summary>
        [DataMember, Key]
        public short task_vorgang { get; set; }

        [DataMember]
        public string task_vorgang_name { get; set; }

        [DataMember]
        public bool task_aktiv { get; set; }

        [DataMember]
        public bool task_wiederholen { get; set; }

        /// <summary>
        /// This is null when no last run is stored for the task.
        /// </summary>
        [DataMember]
        public DateTime? task_letzteausfuehrung { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
