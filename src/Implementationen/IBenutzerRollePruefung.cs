using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IBenutzerRollePruefung
    {
        /// <summary>
        /// Die Fehler der letzten Prüfung.
        /// </summary>
        FehlerObjekt Fehler { get; }

        bool SindDieDatenValide(BenutzerRolle benutzerRolle);
    }
}
