/*
 * Exception type for booking errors. It derives from ArgumentException and can carry a
 * FehlerObjekt in Fehler next to the message. The constructors only pass through to the base
 * class, so Fehler has to be set separately.
 */
using System;
using GlobaleDefinitionen;

namespace Implementationen.Buchungen
{
    public class Buchungsfehler : ArgumentException
    {
        /// <summary>
        /// Stays null unless the code that throws assigns it.
        /// </summary>
        public FehlerObjekt Fehler { get; set; }

        public Buchungsfehler()
        {
        }

        public Buchungsfehler(string message)
            : base(message)
        {
        }

        public Buchungsfehler(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public Buchungsfehler(string message, string paramName)
            : base(message, paramName)
        {
        }

        public Buchungsfehler(string message, string paramName, Exception innerException)
            : base(message, paramName, innerException)
        {
        }
    }
}
