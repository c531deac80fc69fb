/*
 * Pairs one kund row with its addresses; Adressen has no initializer, so it stays null until it is
 * set.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kunde mit seinen Adressen.
    /// </summary>
    [DataContract]
    public class Kundenadressen
    {
        [DataMember]
        public Kund Kundendaten { get; set; }

        [DataMember]
        public ObservableCollection<Adre> Adressen { get; set; }
    }
}
