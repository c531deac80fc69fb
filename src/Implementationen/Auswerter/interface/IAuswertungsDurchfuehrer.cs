/*
 * Contract for running an evaluation from one set of inputs: evaluation operations, grouping
 * levels and filter criteria. The same inputs feed three kinds of call: a named full run, data
 * readers sorted and optionally capped by selectTop, and typed result lists. Implementations
 * expose the table they work on through Tabellenname and remove it through
 * LoescheTemporaereTabelle.
 */
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IAuswertungsDurchfuehrer
    {
        void FuehreDieAuswertungDurch(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string auswertungsname);

        IDataReader HoleDaten(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string tabellenname,
            string orderByStatement,
            int? selectTop);

        /// <summary>
        /// Same as the overload above, except that no table name is passed in.
        /// </summary>
        IDataReader HoleDaten(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string orderByStatement,
            int? selectTop);

        string Tabellenname { get; }

        /// <summary>
        /// The new() constraint requires T1 to have a public parameterless constructor; referenzen,
        /// feldliste, filterErgebnis and listentyp are inputs only this typed variant takes.
        /// </summary>
        IList<T1> HoleAuswertungsdaten<T1>(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string orderByStatement,
            List<int> referenzen,
            string feldliste,
            IList<Filterkriterium> filterErgebnis,
            string listentyp,
            int? selectTop,
            IAuswertungsOptionen auswertungsOptionen) where T1 : new();

        void LoescheTemporaereTabelle();
    }
}
