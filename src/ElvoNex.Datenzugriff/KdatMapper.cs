/*
 * Reads Kdat rows that have at least one kdza row, either across the mandant or for one customer.
 * The {0} slot in _Verwendete receives the inner WHERE, so the customer filter runs inside the
 * DISTINCT subquery, before the join narrows the kdat rows.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdatMapper : DatenMapperBasis<Kdat>, IKdatMapper
    {
        /// <summary>
        /// Verknüpft die Kundendatenfelder mit den Kunden, denen sie zugeordnet sind (dbo.kdza), je Feld einmal.
        /// </summary>
        private const string _Verwendete = " JOIN (SELECT DISTINCT kdza_mandant, kdza_key_kdat FROM dbo.kdza WITH (NOLOCK){0}) AS kdza ON kdza_mandant = kdat_mandant AND kdza_key_kdat = kdat_key_kdat";

        public ObservableCollection<Kdat> HoleAlleVerwendeten(ServerParameter parameter)
        {
            // An empty {0} lets the subquery cover every kdza row. The filter list is null, so the
            // join alone decides which rows come back.
            return HoleAlleFuerFilter(parameter, null, string.Format(_Verwendete, string.Empty));
        }

        public ObservableCollection<Kdat> HoleAlleVerwendetenFuerKunde(ServerParameter parameter, int keyKund)
        {
            // keyKund is passed after the 0 as the value the inner @p0 refers to. Example: keyKund
            // 17 keeps only kdat rows linked to customer 17.
            return HoleAlleFuerFilter(parameter, null, string.Format(_Verwendete, " WHERE kdza_key_kund = @p0"), 0, keyKund);
        }
    }
}
