using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Vergibt den nächsten Schlüssel für den Schlüsselnamen, mit dem der Generator erzeugt wurde.
    /// </summary>
    public interface ISchluesselGenerator
    {
        void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff);

        int HoleSchluesselFuer(ServerParameter parameter);
    }
}
