using System;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Erzeugt zu einem Interface die Klasse dieser Assembly, die es implementiert:
    /// die gleichnamige ohne das führende I, sonst die, von der die anderen erben.
    /// </summary>
    public static class DatenMapperFabrik
    {
        public static T Erzeuge<T>()
        {
            var klassen = typeof(T).Assembly.GetTypes()
                .Where(x => x.IsClass && !x.IsAbstract && typeof(T).IsAssignableFrom(x) && x.GetConstructor(Type.EmptyTypes) != null).ToList();
            var klasse = klassen.FirstOrDefault(x => "I" + x.Name == typeof(T).Name)
                         ?? klassen.First(x => !typeof(T).IsAssignableFrom(x.BaseType));
            return (T)Activator.CreateInstance(klasse);
        }
    }
}
