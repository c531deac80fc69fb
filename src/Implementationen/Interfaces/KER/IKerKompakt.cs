/*
 * Declares four overloads that produce KerKompaktAbbildung rows from output options, filter
 * criteria, keyFerg, listentyp and sortierung. They differ in two ways: they take either one
 * IZeitraum or a dictionary of string-keyed IZeitraum values, and they take IAuswertungsOptionen
 * or not.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using System.Collections.Generic;

namespace Implementationen.Interfaces.KER
{
    public interface IKerKompakt
    {
        IList<KerKompaktAbbildung> ErstelleAuswertung(ServerParameter serverParameter, KerFilterAusgabeoptionen ausgabeoptionen, IList<Filterkriterium> filterkriterien, IZeitraum auswertungsZeitraum, int keyFerg, string listentyp, string sortierung);
        /// <summary>
        /// Same inputs as the single-period overload, plus IAuswertungsOptionen.
        /// </summary>
        IList<KerKompaktAbbildung> ErstelleAuswertung(ServerParameter serverParameter, KerFilterAusgabeoptionen ausgabeoptionen, IList<Filterkriterium> filterkriterien, IZeitraum auswertungsZeitraum, int keyFerg, string listentyp, string sortierung, IAuswertungsOptionen auswertungsOptionen);
        /// <summary>
        /// Takes several periods keyed by string instead of one auswertungsZeitraum.
        /// </summary>
        IList<KerKompaktAbbildung> ErstelleAuswertung(ServerParameter serverParameter, KerFilterAusgabeoptionen ausgabeoptionen, IList<Filterkriterium> filterkriterien, IDictionary<string, IZeitraum> auswertungsZeitraeume, int keyFerg, string listentyp, string sortierung);
        /// <summary>
        /// Dictionary of periods combined with IAuswertungsOptionen.
        /// </summary>
        IList<KerKompaktAbbildung> ErstelleAuswertung(ServerParameter serverParameter, KerFilterAusgabeoptionen ausgabeoptionen, IList<Filterkriterium> filterkriterien, IDictionary<string, IZeitraum> auswertungsZeitraeume, int keyFerg, string listentyp, string sortierung, IAuswertungsOptionen auswertungsOptionen);
    }
}
