/*
 * Holds one entry of a sort-key choice list, pairing a byte key with its display text.
 */
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Sortierschlüssel der Auswahlliste (keine Tabelle).
    /// </summary>
    [DataContract]
    public class SortierungSuche : IAbbildung
    {
        /// <summary>
        /// This is a byte, the same width as the underlying type of the Sortierung enum.
        /// </summary>
        [DataMember]
        public byte KeySortierung { get; set; }

        [DataMember]
        public string SortierungBezeichnung { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
