/*
 * Holds the SQL operator text as compile-time constants, so each use gets the literal inlined.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die SQL-Operatoren eines <see cref="Filterkriterium"/>s.
    /// </summary>
    public static class Operator
    {
        public const string Gleich = "=";
        public const string Ungleich = "<>";
        public const string GroesserAls = ">";
        public const string GroesserGleich = ">=";
        public const string KleinerAls = "<";
        public const string KleinerGleich = "<=";
        public const string Like = "LIKE";
        /// <summary>
        /// In SQL, IS NULL and IS NOT NULL take no right operand, IN needs a list and BETWEEN needs
        /// two values.
        /// </summary>
        public const string IstNull = "IS NULL";
        public const string IstNichtNull = "IS NOT NULL";
        public const string SelectIn = "IN";
        public const string Between = "BETWEEN";
    }
}
