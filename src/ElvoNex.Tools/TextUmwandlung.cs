using System;
using System.Globalization;

namespace ElvoNex.Tools
{
    public static class TextUmwandlung
    {
        /// <summary>
        /// Der Text als Wert des Typs <typeparamref name="T"/> (invariante Kultur).
        /// </summary>
        public static T CastStringTo<T>(this string text)
        {
            // Text that cannot be parsed throws FormatException. A null text converts only to
            // reference types.
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
