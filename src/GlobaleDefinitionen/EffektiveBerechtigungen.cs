/*
 * Bundles what a user or role may do for transfer: one flag for unrestricted access, plus four
 * collections of form, system, report and attribute-editing permission rows.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Berechtigungen eines Benutzers oder einer Rolle.
    /// </summary>
    [DataContract]
    public class EffektiveBerechtigungen
    {
        [DataMember]
        public bool DarfAlles { get; set; }

        /// <summary>
        /// Rows of type Fobe, each pairing a role key with a form name.
        /// </summary>
        [DataMember]
        public ObservableCollection<Fobe> Formularberechtigungen { get; set; }

        [DataMember]
        public ObservableCollection<Sybe> Systemberechtigungen { get; set; }

        [DataMember]
        public ObservableCollection<Aube> Auswertungberechtigungen { get; set; }

        [DataMember]
        public ObservableCollection<Mebe> MerkmalsbearbeitungBerechtigungen { get; set; }
    }
}
