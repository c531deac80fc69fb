/*
 * ZerlegeEingabe splits an input string; the parts are read back afterwards through the four int
 * properties.
 */
namespace Implementationen
{
    public interface IBonEingabeBearbeiter
    {
        int Filiale { get; }

        int Kasse { get; }

        int Kassenstart { get; }

        int Bon { get; }

        void ZerlegeEingabe(string eingabe);
    }
}
