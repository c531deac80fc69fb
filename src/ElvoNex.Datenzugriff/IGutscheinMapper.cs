/*
 * Gutschein mapper that overloads HoleAlleFuerFilter with a count. It also adds list-based
 * ErzeugeNeueGutscheine, GutscheineSperren and GutscheineEntsperren, plus a single-voucher
 * creation that returns a string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinMapper : IDatenMapper<Gutschein>
    {
        /// <summary>
        /// Die ersten <paramref name="anzahl"/> Gutscheine, die den Filter erfüllen; alle bei -1.
        /// </summary>
        ObservableCollection<Gutschein> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, int anzahl);

        void ErzeugeNeueGutscheine(ServerParameter parameter, IList<Gutschein> gutscheine);

        /// <summary>
        /// Takes one Gutschein and a suffix string and returns a string, whereas the list-based
        /// ErzeugeNeueGutscheine returns nothing.
        /// </summary>
        string ErzeugeNeuenGutscheinFuerWebService(ServerParameter parameter, Gutschein gutschein, string suffix);

        /// <summary>
        /// GutscheineSperren and GutscheineEntsperren share the same signature, so both take the
        /// affected Gutschein elements as one list.
        /// </summary>
        void GutscheineSperren(ServerParameter parameter, IList<Gutschein> gutscheine);

        void GutscheineEntsperren(ServerParameter parameter, IList<Gutschein> gutscheine);
    }
}
