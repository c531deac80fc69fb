using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GrpsMapper : DatenMapperBasis<Grps>, IGrpsMapper
    {
        /// <summary>
        /// Die Größen des Größengangs des Artikels, nach Position.
        /// </summary>
        public ObservableCollection<Grps> LadeArtikelgroessen(ServerParameter serverParameter, int keyAgru)
        {
            var groessen = HoleAlleFuerFilter(serverParameter, Filterkriterium.FilterkriterienFuer<Agru>(Filtertyp.Und, Operator.Gleich, x => x.agru_key_agru, keyAgru),
                " JOIN dbo.agru WITH (NOLOCK) ON agru_mandant = grps_mandant AND agru_gg = grps_gg");
            return new ObservableCollection<Grps>(groessen.OrderBy(x => x.grps_pos_ref));
        }

        /// <summary>
        /// Die Größe an der Position <paramref name="groesse"/> im Größengang des Artikels.
        /// </summary>
        public Grps LadeGroesse(ServerParameter serverParameter, int keyAgru, byte groesse)
        {
            return LadeArtikelgroessen(serverParameter, keyAgru).FirstOrDefault(x => x.grps_pos_ref == groesse);
        }

        /// <summary>
        /// Die Größen, die den Filter erfüllen (alle bei einem leeren), aus den Größengängen mit genau <paramref name="anzahlGroessen"/> Größen.
        /// </summary>
        public IList<Grps> HolePassendeGroessengaenge(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int anzahlGroessen)
        {
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich,
                "(SELECT COUNT(*) FROM dbo.grps AS gang WHERE gang.grps_mandant = grps.grps_mandant AND gang.grps_gg = grps.grps_gg)", anzahlGroessen);
            if (filterkriterien.Any())
            {
                filter.Add(new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = new List<Filterkriterium>(filterkriterien) });
            }
            return HoleAlleFuerFilter(serverParameter, filter);
        }

        /// <summary>
        /// Je Größengang die Größe an der höchsten Position.
        /// </summary>
        public IList<Grps> HoleGroessteGroessePerGroessenGang(ServerParameter serverParameter)
        {
            return HoleAlleFuerFilter(serverParameter, null,
                " JOIN (SELECT grps_mandant AS max_mandant, grps_gg AS max_gg, MAX(grps_pos_ref) AS max_pos_ref FROM dbo.grps GROUP BY grps_mandant, grps_gg) AS maximum" +
                " ON max_mandant = grps_mandant AND max_gg = grps_gg AND max_pos_ref = grps_pos_ref");
        }
    }
}
