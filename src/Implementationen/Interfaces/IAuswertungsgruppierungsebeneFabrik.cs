using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace Implementationen.Interfaces
{
    /// <summary>
    /// The first list overload returns a concrete List, while the others return IList, so callers
    /// may depend on different types.
    /// </summary>
    public interface IAuswertungsgruppierungsebeneFabrik
    {
        Auswertungsgruppierungsebene Erzeuge(ServerParameter serverParameter, GruppierungsebeneTyp gruppierungsebeneTyp);

        /// <summary>
        /// Erzeugt die für die angegebene <paramref name="gruppierungstyp"/> relevante Liste von Auswertungsgruppierungsebene-Objekten
        /// </summary>
        List<Auswertungsgruppierungsebene> ErzeugeListeFuer(
            ServerParameter serverParameter,
            GruppierungsTyp gruppierungstyp);

        /// <summary>
        /// Erzeugt die für die angegebene Liste von <see cref=" Gruppierungsebene"/> relevante Liste von Auswertungsgruppierungsebene-Objekten.
        /// </summary>
        IList<Auswertungsgruppierungsebene> ErzeugeListeFuer(
            ServerParameter serverParameter,
            IList<Gruppierungsebene> gruppierungsebenen);

        /// <summary>
        /// Erzeugt die für die angegebene <paramref name="gruppierungsTyp"/> relevante Liste von Auswertungsgruppierungsebene-Objekten. <paramref name="fergListe"/> ist eine Zusatzliste, für die jeweils IDs der Workflows erzeugt werden.
        /// </summary>
        IList<Auswertungsgruppierungsebene> ErzeugeListeFuer(
            ServerParameter serverParameter,
            GruppierungsTyp gruppierungsTyp,
            List<Ferg> fergListe);

        /// <summary>
        /// Unlike the other list overloads, this one takes its input from the output options plus
        /// two separate flags.
        /// </summary>
        IList<Auswertungsgruppierungsebene> ErzeugeListeFuerKer(
            ServerParameter serverParameter,
            KerFilterAusgabeoptionen kerFilterAusgabeoptionen,
            bool gruppierungFuerKeyAgruHinzufuegen,
            bool gruppierungFuerSaisonHinzufuegen);
    }
}
