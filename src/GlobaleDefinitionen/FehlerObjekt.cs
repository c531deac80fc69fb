/*
 * Collects error entries and an inserted key from a write. Constructors and Add build Fehler
 * objects into Fehlermeldungen, and AddRange merges entries from another object or list. HatFehler
 * reports only whether entries exist, so an object holding just a key has no error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Das Ergebnis einer schreibenden Operation: die aufgetretenen Fehler und der eingefügte Schlüssel.
    /// </summary>
    [DataContract]
    public class FehlerObjekt
    {
        public FehlerObjekt()
        {
        }

        /// <summary>
        /// Adds one entry at once; without a display text the message doubles as it.
        /// </summary>
        public FehlerObjekt(string fehler, string anzeigetext = null, FehlerNummer fehlerNummer = FehlerNummer.Unbestimmt)
        {
            Add(fehler, anzeigetext, fehlerNummer);
        }

        public FehlerObjekt(FehlerNummer fehlerNummer)
        {
            // Uses the enum name as message, e.g. DatenbankFehler yields message and display text
            // "DatenbankFehler".
            Add(fehlerNummer.ToString(), null, fehlerNummer);
        }

        public FehlerObjekt(List<Fehler> fehler)
        {
            AddRange(fehler);
        }

        [DataMember]
        public List<Fehler> Fehlermeldungen { get; set; } = new List<Fehler>();

        [DataMember]
        public string EingefuegterSchluessel { get; set; }

        public bool HatFehler()
        {
            // Checks null as well, since the setter or a deserializer that skips initializers can
            // leave the list null.
            return Fehlermeldungen != null && Fehlermeldungen.Any();
        }

        public void Add(string fehler, string anzeigetext = null, FehlerNummer fehlerNummer = FehlerNummer.Unbestimmt)
        {
            // The ?? fallback makes the display text equal the message when anzeigetext is null.
            Fehlermeldungen.Add(new Fehler { Fehlernummer = fehlerNummer, Fehlermeldung = fehler, Anzeigetext = anzeigetext ?? fehler });
        }

        public void Add(Fehler fehler)
        {
            Fehlermeldungen.Add(fehler);
        }

        public void AddRange(FehlerObjekt fehlerObjekt)
        {
            // A null FehlerObjekt passes null on, which the overload below ignores.
            AddRange(fehlerObjekt?.Fehlermeldungen);
        }

        public void AddRange(IEnumerable<Fehler> fehler)
        {
            // Null input adds nothing instead of throwing.
            if (fehler != null)
            {
                Fehlermeldungen.AddRange(fehler);
            }
        }
    }
}
