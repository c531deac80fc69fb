using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Vergibt den nächsten Schlüssel für einen Schlüsselnamen.
    /// </summary>
    public interface ISchluesselGeneratorBasis
    {
        void Initialisiere(IDbZugriff dbZugriff);

        int HoleSchluesselFuer(ServerParameter parameter, string schluesselname);
    }
}
