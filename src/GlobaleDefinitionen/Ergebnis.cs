using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Das Ergebnis eines Vorgangs: erfolgreich, fehlgeschlagen (mit Meldung für den Benutzer)
    /// oder an einem unerwarteten Fehler gescheitert.
    /// </summary>
    [DataContract]
    public class Ergebnis
    {
        [DataMember]
        public bool Erfolgreich { get; set; }

        [DataMember]
        public bool Unerwartet { get; set; }

        [DataMember]
        public FehlerObjekt Fehler { get; set; } = new FehlerObjekt();

        public static Ergebnis Erfolg()
        {
            return new Ergebnis { Erfolgreich = true };
        }

        public static Ergebnis Fehlschlag(string meldung)
        {
            return new Ergebnis { Fehler = new FehlerObjekt(meldung) };
        }

        public static Ergebnis UnerwarteterFehler(FehlerObjekt fehler)
        {
            return new Ergebnis { Unerwartet = true, Fehler = fehler ?? new FehlerObjekt() };
        }
    }
}
