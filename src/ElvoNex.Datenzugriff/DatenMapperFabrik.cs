using System;
using System.Linq;
using GlobaleDefinitionen;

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

        public static T Erzeuge<T>(ServerParameter parameter)
        {
            return Erzeuge<T>(parameter, null);
        }

        /// <summary>
        /// Erzeugt den Mapper und lässt ihn, wenn ein Zugriff übergeben ist, auf dessen Verbindung und Transaktion arbeiten.
        /// </summary>
        public static T Erzeuge<T>(ServerParameter parameter, IDbZugriff dbZugriff)
        {
            var mapper = Erzeuge<T>();
            if (dbZugriff != null)
            {
                mapper.GetType().GetMethod("InitialisiereMapper", new[] { typeof(IDbZugriff) })?.Invoke(mapper, new object[] { dbZugriff });
            }
            return mapper;
        }
    }
}
