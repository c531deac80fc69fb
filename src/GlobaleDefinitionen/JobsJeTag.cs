using System;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Tag und die Anzahl der Jobs, die an ihm geplant sind.
    /// </summary>
    [DataContract]
    public class JobsJeTag
    {
        [DataMember]
        public DateTime Datum { get; set; }

        [DataMember]
        public int Anzahl { get; set; }
    }
}
