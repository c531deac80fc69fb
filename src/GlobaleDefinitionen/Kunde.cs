using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kunde mit allem, was zu ihm gehört: Kundenzeile und Adressen, Banken, Treuepunkte, Kundendatenfelder,
    /// Dubletten, Familienmitglieder, Vereine, Ansprechpartner, Freitexte und Attribute. Die Listen beginnen leer.
    /// <see cref="Status"/> gilt beim Speichern für die Kundenzeile; <see cref="Mandant"/> setzt der Client.
    /// </summary>
    [DataContract]
    public class Kunde : Kundenadressen, IAbbildung
    {
        [DataMember]
        public ElementStatus Status { get; set; }

        [DataMember]
        public int Mandant { get; set; }

        [DataMember]
        public ObservableCollection<Bank> Banken { get; set; } = new ObservableCollection<Bank>();

        [DataMember]
        public Lkor Treuepunkte { get; set; }

        [DataMember]
        public ObservableCollection<Kdat> Eigenschaften { get; set; } = new ObservableCollection<Kdat>();

        [DataMember]
        public ObservableCollection<Kudu> Kundendubletten { get; set; } = new ObservableCollection<Kudu>();

        [DataMember]
        public ObservableCollection<Kdzk> Familienmitglieder { get; set; } = new ObservableCollection<Kdzk>();

        [DataMember]
        public ObservableCollection<Kdzk> Vereine { get; set; } = new ObservableCollection<Kdzk>();

        [DataMember]
        public ObservableCollection<Kdap> Ansprechpartner { get; set; } = new ObservableCollection<Kdap>();

        [DataMember]
        public ObservableCollection<Kdzt> Freitexte { get; set; } = new ObservableCollection<Kdzt>();

        [DataMember]
        public ObservableCollection<Kdza> Kundenattribute { get; set; } = new ObservableCollection<Kdza>();
    }
}
