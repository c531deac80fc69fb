using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KundMapper : DatenMapperBasis<Kund>, IKundMapper
    {
        /// <summary>
        /// Verknüpft die Kunden mit ihren Kundenadressen (adre_typ 2).
        /// </summary>
        internal const string Kundenadressen = " JOIN dbo.adre WITH (NOLOCK) ON adre_mandant = kund_mandant AND adre_key_adre = kund_key_kund AND adre_typ = 2";

        /// <summary>
        /// Ein Kunde, dessen Kundenadressen mehrfach passen, wird einmal gelesen.
        /// </summary>
        protected override bool JedeZeileEinmal
        {
            get { return true; }
        }

        public ObservableCollection<Kund> HoleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Eine Zeile mit der höchsten Kundennummer des Mandanten (0, wenn es noch keinen Kunden gibt).
        /// </summary>
        public ObservableCollection<Kund> ErmittleMaxKundKundFuer(ServerParameter parameter)
        {
            return new ObservableCollection<Kund> { new Kund { kund_kund = HoleHoechstenWert(parameter, "kund_kund") } };
        }

        /// <summary>
        /// Die Kunden mit einer Adresse gleichen Namens, gleicher Straße, Postleitzahl und gleichen Orts.
        /// </summary>
        public ObservableCollection<Kund> ErmittleKundenFuerAdresse(ServerParameter parameter, Adre adresse)
        {
            var felder = new Dictionary<string, string>
            {
                { "adre_name1", adresse.adre_name1 },
                { "adre_name2", adresse.adre_name2 },
                { "adre_strasse", adresse.adre_strasse },
                { "adre_plz", adresse.adre_plz },
                { "adre_ort", adresse.adre_ort }
            };
            return HoleAlleFuerFilter(parameter, felder.Select(x => Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, x.Key, x.Value ?? string.Empty)).ToList(), Kundenadressen);
        }

        public ObservableCollection<Kund> ErmittleKundenFuerEmail(ServerParameter parameter, string email)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Adre>(Filtertyp.Und, Operator.Gleich, x => x.adre_email, email), Kundenadressen);
        }

        /// <summary>
        /// Der Kunde mit dieser Kundennummer, null, wenn es ihn nicht gibt.
        /// </summary>
        public Kund HoleKundeFuerKundenNr(ServerParameter parameter, int kundenNr)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Kund>(Filtertyp.Und, Operator.Gleich, x => x.kund_kund, kundenNr)).FirstOrDefault();
        }

        /// <summary>
        /// Woher der noch offene GWV-Wert eines Kunden kommt, zeigt keine Datei dieses Teils; die Anfrage schlägt fehl.
        /// </summary>
        public decimal ErmittleNochOffenenGwvWertFuer(ServerParameter parameter, int keyKund)
        {
            throw new NotSupportedException("Der offene GWV-Wert eines Kunden ist in dieser Datenbank nicht hinterlegt.");
        }

        /// <summary>
        /// Die Dublettenzeilen (dbo.kudu) des Kunden.
        /// </summary>
        public ObservableCollection<Kudu> ErmittleKundendubletten(ServerParameter parameter, int keyKund)
        {
            return new KuduMapper().HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Kudu>(Filtertyp.Und, Operator.Gleich, x => x.kudu_key_kund, keyKund));
        }
    }
}
