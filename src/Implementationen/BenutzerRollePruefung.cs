/*
 * Checks a role before saving: Fehler is rebuilt on each call, and a resource message is added
 * when the description is missing.
 */
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Prüft eine Rolle vor dem Speichern: sie braucht eine Bezeichnung.
    /// </summary>
    public class BenutzerRollePruefung : IBenutzerRollePruefung
    {
        public FehlerObjekt Fehler { get; private set; } = new FehlerObjekt();

        public bool SindDieDatenValide(BenutzerRolle benutzerRolle)
        {
            // Fehler is reset on each call, so errors from an earlier check never carry over.
            Fehler = new FehlerObjekt();
            // The null-conditional chain treats a null role, a null Rolle and a blank bero_bez the
            // same way, so "  " also fails.
            if (string.IsNullOrWhiteSpace(benutzerRolle?.Rolle?.bero_bez))
            {
                Fehler.Add(StaticsResourcen.Resourcen["Rolle_ohne_Bezeichnung"]);
            }
            return !Fehler.HatFehler();
        }
    }
}
