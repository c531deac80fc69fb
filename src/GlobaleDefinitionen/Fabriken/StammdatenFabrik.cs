using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Erzeugt die Services der Stammdaten zu ihrem Interface, wie die <see cref="DatenMapperFabrik"/> die Mapper.
    /// </summary>
    public class StammdatenFabrik
    {
        public static StammdatenFabrik Invoke()
        {
            return new StammdatenFabrik();
        }

        public T Erzeuge<T>()
        {
            return DatenMapperFabrik.Erzeuge<T>();
        }
    }
}
