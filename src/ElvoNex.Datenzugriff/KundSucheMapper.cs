using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die nicht gelöschten Kunden (dbo.kund) mit ihrer Hauptadresse, nach <see cref="SucheKundenMitAllenAdressen"/>
    /// mit allen ihren Kundenadressen (dbo.adre).
    /// </summary>
    public class KundSucheMapper : DatenMapperBasis<KundSuche>, IKundSucheMapper
    {
        private bool _AlleAdressen;

        protected override string Abfrage
        {
            get
            {
                return "SELECT * FROM dbo.kund WITH (NOLOCK)" + KundMapper.Kundenadressen +
                       (_AlleAdressen ? string.Empty : " AND adre_ansart = 1") +
                       " WHERE kund_deldat IS NULL";
            }
        }

        /// <summary>
        /// Ein Kunde mit mehreren passenden Ansprechpartnern wird einmal gelesen.
        /// </summary>
        protected override bool JedeZeileEinmal
        {
            get { return true; }
        }

        public void SucheKundenMitAllenAdressen()
        {
            _AlleAdressen = true;
        }

        /// <summary>
        /// Die ersten Kunden, deren Nummer oder Name den Suchtext enthält.
        /// </summary>
        public override ObservableCollection<KundSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            var muster = suchText.PasseAnFuerInSuche();
            return HoleErsteFuerEinesDer(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, "kund_kund", muster),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, "adre_name1", muster),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, "adre_name2", muster)
            }, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die ersten Kunden, die den Filter erfüllen; mit Ansprechpartner nur die, die einen (nicht gelöschten) haben,
        /// und der Filter kann dessen Spalten (kdap_...) nennen.
        /// </summary>
        public ObservableCollection<KundSuche> HoleKundenFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, int maximaleAnzahlTreffer, bool hatAnsprechpartner)
        {
            var ansprechpartner = hatAnsprechpartner
                ? " JOIN dbo.kdap WITH (NOLOCK) ON kdap_mandant = kund_mandant AND kdap_key_kund = kund_key_kund AND kdap_deldat IS NULL"
                : string.Empty;
            return HoleAlleFuerFilter(parameter, filterkriterien, ansprechpartner, maximaleAnzahlTreffer);
        }
    }
}
