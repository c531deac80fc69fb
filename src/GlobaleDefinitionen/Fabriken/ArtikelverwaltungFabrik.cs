using ElvoNex.Datenzugriff;
using Implementationen;

namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Erzeugt die Services der Artikelverwaltung zu ihrem Interface, wie die <see cref="DatenMapperFabrik"/> die Mapper,
    /// und den Ausführer einer Task-Art: das Projekt selbst trägt nur <see cref="Tasks.AlteTransfersLoeschen"/>, die Fabrik
    /// eines Zusatzmoduls (<see cref="Implementationen.Fabriken"/>) leitet von dieser ab und gibt die Ausführer seiner Arten.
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

        public virtual T Erzeuge<T>(Tasks task)
        {
            if (task != Tasks.AlteTransfersLoeschen)
            {
                throw new System.ArgumentOutOfRangeException("task " + task);
            }
            return (T) (object) new AlteTransfersLoeschenAusfuehrer();
        }
    }
}
