using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace Datenzugriff.ArtAusZugriff.KnowledgeBase
{
    /// <summary>
    /// Findet die Klassen der Zusatzmodule (Assemblies "Fennebex...") und erzeugt sie.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Die Klassen der geladenen Zusatzmodule, die <typeparamref name="T"/> implementieren.
        /// </summary>
        public static IEnumerable<Type> GetFennebexImplementationsOfType<T>(this AppDomain appDomain)
        {
            return appDomain.GetAssemblies()
                .Where(x => x.GetName().Name.StartsWith("Fennebex", StringComparison.OrdinalIgnoreCase))
                .SelectMany(x => x.GetTypes())
                .Where(x => x.IsClass && !x.IsAbstract && typeof(T).IsAssignableFrom(x));
        }

        /// <summary>
        /// Die Klasse für die Gruppierungsebene: die, deren Name mit dem der Ebene beginnt; null, wenn es keine gibt.
        /// </summary>
        public static Type GetType(IEnumerable<Type> typen, GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            return typen.FirstOrDefault(x => x.Name.StartsWith(gruppierungsebeneTyp.ToString(), StringComparison.Ordinal));
        }

        public static T CreateInstance<T>(this Type typ)
        {
            return (T)Activator.CreateInstance(typ);
        }
    }
}
