/*
 * Builds filter conditions for reading or deleting: each condition holds a field name, an SQL
 * operator and a value, or nests a list of further criteria. The factories wrap their arguments in
 * one criterion or in a one-element list. The generic overloads take the field name from a
 * property lambda through GetPropertyName.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Bedingung für das Lesen oder Löschen: Tabellenfeld, Operator und Wert,
    /// oder eine geklammerte Liste weiterer Kriterien.
    /// </summary>
    [DataContract]
    public class Filterkriterium
    {
        [DataMember]
        public Filtertyp Filtertyp { get; set; }

        [DataMember]
        public string Operator { get; set; }

        [DataMember]
        public string Tabellenfeld { get; set; }

        [DataMember]
        public object Wert { get; set; }

        [DataMember]
        public List<Filterkriterium> FilterListe { get; set; }

        public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, string sqlOperator, string tabellenfeld, object wert)
        {
            return new Filterkriterium { Filtertyp = filtertyp, Operator = sqlOperator, Tabellenfeld = tabellenfeld, Wert = wert };
        }

        public static Filterkriterium FilterkriteriumFuer<T>(Filtertyp filtertyp, string sqlOperator, Expression<Func<T, object>> eigenschaft, object wert)
        {
            return FilterkriteriumFuer(filtertyp, sqlOperator, GetPropertyName(eigenschaft), wert);
        }

        public static List<Filterkriterium> FilterkriterienFuer(Filtertyp filtertyp, string sqlOperator, string tabellenfeld, object wert)
        {
            return new List<Filterkriterium> { FilterkriteriumFuer(filtertyp, sqlOperator, tabellenfeld, wert) };
        }

        public static List<Filterkriterium> FilterkriterienFuer<T>(Filtertyp filtertyp, string sqlOperator, Expression<Func<T, object>> eigenschaft, object wert)
        {
            return new List<Filterkriterium> { FilterkriteriumFuer(filtertyp, sqlOperator, eigenschaft, wert) };
        }

        public static string GetPropertyName<T>(Expression<Func<T, object>> eigenschaft)
        {
            // A lambda that returns a value type such as int gets a Convert node around the member
            // access, so the operand is unwrapped first; for x => x.aukt_key_aukt the result is
            // "aukt_key_aukt".
            var rumpf = eigenschaft.Body is UnaryExpression umwandlung ? umwandlung.Operand : eigenschaft.Body;
            // Throws InvalidCastException when the body is no member access, for example a method
            // call.
            return ((MemberExpression)rumpf).Member.Name;
        }
    }
}
