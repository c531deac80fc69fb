/*
 * Narrows lists of user data records to the entries for one editor, and builds equality filters
 * from a fixed set of record properties. Derived classes name which properties to filter on and
 * which property holds the editor. WerteFuer and GetWert do the matching, and ErzeugeFilter turns
 * one record into the criteria used to find its stored copy.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
namespace Implementationen
{
    public abstract class BenutzerDatenImplementation<T1, T2> : ImplementationenBasis<T1, T2>
                                                                  where T1 : IAbbildung
                                                                  where T2 : IDatenMapper<T1>
    {
        protected abstract List<Expression<Func<T1, object>>> ZuFilterndeEigenschaften();
        protected abstract Expression<Func<T1, object>> EditorEigenschaft();
        protected BenutzerDatenImplementation(T2 mapper) : base(mapper)
        { }

        protected BenutzerDatenImplementation(T2 mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        /// <summary>
        /// Falls back in two steps: first the entries of the requesting editor, then those of
        /// Konstanten.DefaultEditor, and finally an empty collection. So callers never get null.
        /// </summary>
        protected ObservableCollection<T1> WendeBenutzerFilterAn(ServerParameter serverParameter, ObservableCollection<T1> liste)
        {
            ObservableCollection<T1> werte = WerteFuer(serverParameter.Editor, liste) ??
                                             WerteFuer(Konstanten.DefaultEditor, liste);
            if (werte == null)
            {
                werte = new ObservableCollection<T1>();
            }
            return werte;
        }

        /// <summary>
        /// Returns null instead of an empty collection when nothing matches, so the ?? in
        /// WendeBenutzerFilterAn can move on to the default editor.
        /// </summary>
        protected ObservableCollection<T1> WerteFuer(short editor, IEnumerable<T1> liste)
        {
            // The (short) cast unboxes the property value, so the editor property must hold a
            // boxed short, or the cast throws InvalidCastException.
            var einstellungen = liste.Where(x => ((short)GetWert(EditorEigenschaft(), x)) == editor).ToList();
            if (!einstellungen.HatElemente())
            {
                return null;
            }
            return new ObservableCollection<T1>(einstellungen);
        }

        /// <summary>
        /// Builds one string equality criterion per property. The property name is the table field
        /// and the element's current value is the compared value.
        /// </summary>
        protected IList<Filterkriterium> ErzeugeFilter(T1 element)
        {
            return ZuFilterndeEigenschaften().Select(x => new Filterkriterium
            {
                Filtertyp = Filtertyp.String,
                Operator = Operator.Gleich,
                Tabellenfeld = GetTabellenfeld(x),
                Wert = GetWert(x, element)
            }).ToList();
        }

        private string GetTabellenfeld(Expression<Func<T1, object>> property)
        {
            return Filterkriterium.GetPropertyName(property);
        }

        private object GetWert(Expression<Func<T1, object>> property, T1 element)
        {
            // Compiles the expression again on every call, so WerteFuer compiles once for each
            // list entry it tests.
            return property.Compile().Invoke(element);
        }
    }
}
