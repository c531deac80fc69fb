/*
 * Extends Ergebnis with a typed value and factories for it. Erfolg sets Erfolgreich and the value,
 * and every Fehlschlag overload ends in the one taking a FehlerObjekt and value, leaving
 * Erfolgreich false. KnownType points the serializer at BekannteTypen, so IAbbildung rows can
 * travel in Wert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Das Ergebnis eines Vorgangs mit seinem Wert. Zeilen, die als <see cref="IAbbildung"/> geliefert werden,
    /// sind dem Serializer als bekannte Typen genannt.
    /// </summary>
    [DataContract]
    [KnownType(nameof(BekannteTypen))]
    public class Ergebnis<T> : Ergebnis
    {
        [DataMember]
        public T Wert { get; set; }

        public static Ergebnis<T> Erfolg(T wert)
        {
            return new Ergebnis<T> { Erfolgreich = true, Wert = wert };
        }

        /// <summary>
        /// Hides the base method so the result keeps its value type; Wert becomes default(T), e.g.
        /// null for a class or 0 for int.
        /// </summary>
        public new static Ergebnis<T> Fehlschlag(string meldung)
        {
            return Fehlschlag(new FehlerObjekt(meldung), default(T));
        }

        public static Ergebnis<T> Fehlschlag(string meldung, T wert)
        {
            return Fehlschlag(new FehlerObjekt(meldung), wert);
        }

        public static Ergebnis<T> Fehlschlag(FehlerObjekt fehler, T wert)
        {
            return new Ergebnis<T> { Fehler = fehler, Wert = wert };
        }

        public static Ergebnis<T> Fehlschlag(Exception exception)
        {
            // Keeps only the message; type and stack trace are dropped.
            return Fehlschlag(exception.Message);
        }

        public static Ergebnis<T> UnerwarteterFehler(string meldung)
        {
            // Also tags the single error as UnbehandelteException.
            return new Ergebnis<T> { Unerwartet = true, Fehler = new FehlerObjekt(meldung, null, FehlerNummer.UnbehandelteException) };
        }

        private static IEnumerable<Type> BekannteTypen()
        {
            // Scans only the assembly that declares IAbbildung, for concrete classes implementing
            // it that are not open generic definitions.
            return typeof(IAbbildung).Assembly.GetTypes()
                .Where(x => x.IsClass && !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(IAbbildung).IsAssignableFrom(x));
        }
    }
}
