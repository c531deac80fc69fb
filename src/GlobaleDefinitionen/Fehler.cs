/*
 * One error entry: its number, the technical message and the user text, which FehlerObjekt.Add
 * fills from the message when none is given.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein einzelner Fehler eines <see cref="FehlerObjekt"/>s.
    /// </summary>
    [DataContract]
    public class Fehler
    {
        [DataMember]
        public FehlerNummer Fehlernummer { get; set; }

        [DataMember]
        public string Fehlermeldung { get; set; }

        [DataMember]
        public string Anzeigetext { get; set; }
    }
}
