/*
 * Null-tolerant LINQ helpers for testing for elements, running an action on each element and
 * adding many elements to an ObservableCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace GlobaleDefinitionen.Extensions
{
    public static class AufzaehlungErweiterungen
    {
        /// <summary>
        /// <value>true</value>, wenn die Aufzählung nicht null ist und Elemente hat.
        /// </summary>
        public static bool HatElemente<T>(this IEnumerable<T> aufzaehlung)
        {
            // Any stops at the first element, so a lazy sequence is not enumerated fully.
            return aufzaehlung != null && aufzaehlung.Any();
        }

        public static void Each<T>(this IEnumerable<T> aufzaehlung, Action<T> aktion)
        {
            // ToList takes a snapshot first, so the action may change the source collection
            // without breaking the loop. A null source throws.
            foreach (var element in aufzaehlung.ToList())
            {
                aktion(element);
            }
        }

        public static void AddRange<T>(this ObservableCollection<T> liste, IEnumerable<T> elemente)
        {
            // A null sequence adds nothing, and each Add raises its own change notification.
            foreach (var element in elemente ?? Enumerable.Empty<T>())
            {
                liste.Add(element);
            }
        }
    }
}
