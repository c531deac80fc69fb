using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Erzeugt die Services der Artikelverwaltung zu ihrem Interface, wie die <see cref="DatenMapperFabrik"/> die Mapper.
    /// </summary>
    public class ArtikelverwaltungFabrik
    {
        public static ArtikelverwaltungFabrik Invoke()
        {
            return new ArtikelverwaltungFabrik();
        }

        public T Erzeuge<T>()
        {
            return DatenMapperFabrik.Erzeuge<T>();
        }
    }
}
