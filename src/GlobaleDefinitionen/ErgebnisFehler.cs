using System;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Bricht einen Vorgang mit Fehlern ab, die der Benutzer als Fehlschlag gemeldet bekommt.
    /// </summary>
    public class ErgebnisFehler : Exception
    {
        /// <summary>
        /// The message is every Fehlermeldung joined by line breaks; a null FehlerObjekt throws
        /// while building it.
        /// </summary>
        public ErgebnisFehler(FehlerObjekt fehlerObjekt)
            : base(string.Join(Environment.NewLine, fehlerObjekt.Fehlermeldungen.Select(x => x.Fehlermeldung)))
        {
            FehlerObjekt = fehlerObjekt;
        }

        public FehlerObjekt FehlerObjekt { get; }
    }
}
