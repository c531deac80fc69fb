/*
 * Finds articles for a search text, first by article number through the mapper. Only when that
 * returns an empty list does it fall back to a barcode search, whose hits become a filter on
 * article key and size position for a second mapper load. A second public search splits the text
 * on "@@@" to search by order number, with or without a supplier. Both public searches validate
 * their arguments with the same check, log any exception with the caller's user id and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class RvwArtikelSucheImplementation :
        ImplementationenBasis<RvwArtikelSuche, IRvwArtikelSucheMapper>,
        IRvwArtikelSucheService
    {
        /// <summary>
        /// Used only by the barcode fallback. The constructors without a barcode argument create a
        /// BarcodeSucheImplementation themselves.
        /// </summary>
        private readonly IBarcodeSucheService _BarcodeSucheImplementation;

        /// <summary>
        /// Wires a new mapper and a new barcode search through the two-argument constructor.
        /// </summary>
        public RvwArtikelSucheImplementation()
            : this(
                new RvwArtikelSucheMapper(),
                new BarcodeSucheImplementation())
        {
        }

        public RvwArtikelSucheImplementation(
            IRvwArtikelSucheMapper mapper,
            IBarcodeSucheService barcodeSucheImplementation)
            : base(mapper)
        {
            _BarcodeSucheImplementation = barcodeSucheImplementation;
        }

        /// <summary>
        /// Passes the session factory to the base class but still creates the barcode search here,
        /// so this overload cannot inject a different one.
        /// </summary>
        public RvwArtikelSucheImplementation(
            IRvwArtikelSucheMapper mapper,
            IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _BarcodeSucheImplementation = new BarcodeSucheImplementation();
        }

        ///<summary>
        /// Sucht nach der eingegebenen Artikelnummer.
        /// 
        /// Wenn kein Artikel gefunden wird, wird nach dem Barcode gesucht.
        ///</summary>
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaArtikelnummer(
            ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer)
        {
            try
            {
                // Throws for a null parameter or text, or for a hit limit below 1. The throw is
                // caught below, logged and rethrown like any mapper failure.
                _PruefeParameter(
                    parameter,
                    suchText,
                    maximaleAnzahlTreffer);

                var artikelListe = Mapper.HoleSuchergebnisViaArtikelnummer(
                    parameter,
                    suchText,
                    maximaleAnzahlTreffer);

                // A null result yields an empty collection without trying the barcode. Only a
                // non-null empty list leads to the fallback.
                if (artikelListe == null)
                {
                    return new ObservableCollection<RvwArtikelSuche>();
                }

                if (artikelListe.Any())
                {
                    return artikelListe;
                }

                // Example: a scanned code matches no article number, so the same text is passed
                // unchanged to the barcode search.
                return _SucheArtikelUeberBarcodeSuche(parameter,
                    suchText,
                    maximaleAnzahlTreffer);
            }
            catch (Exception exception)
            {
                // parameter?.UserId keeps logging from failing when the parameter itself was null.
                // The bare throw rethrows the original exception with its stack trace.
                LogSchreiber.SchreibeException(exception, parameter?.UserId, "IPOS");
                throw;
            }
        }

        private ObservableCollection<RvwArtikelSuche> _SucheArtikelUeberBarcodeSuche(ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer)
        {
            // The barcode search does not get the hit limit; the limit applies only when the
            // mapper loads by filter.
            var barcodeSucheErgebnis = _BarcodeSucheImplementation.HoleSuchergebnis(parameter, suchText);

            if (_KeineArtikelGefunden(barcodeSucheErgebnis))
            {
                return new ObservableCollection<RvwArtikelSuche>();
            }

            return _LadeArtikelUeberArtikelAusBarcodeSuche(parameter, maximaleAnzahlTreffer, barcodeSucheErgebnis);
        }

        private ObservableCollection<RvwArtikelSuche> _LadeArtikelUeberArtikelAusBarcodeSuche(ServerParameter parameter,
            int maximaleAnzahlTreffer,
            IList<ArtikelSuche> barcodeArtikelListe)
        {
            // One filter covers all barcode hits, so a single mapper call loads every matching
            // article row.
            var filter = _ErstelleArtikelGroessenFilter(barcodeArtikelListe);

            var rvwArtikelListe =
                Mapper.HoleSuchergebnisFuerFilter(
                    parameter,
                    filter,
                    maximaleAnzahlTreffer);

            // With several rows the barcode's own size is not copied. Rows of different articles
            // or colours are returned as they are, while rows of one article and colour collapse
            // into one entry.
            if (rvwArtikelListe.Count() > 1)
            {
                // True means all rows share the same article key and colour key and so differ only
                // in other columns such as size. False keeps the list unchanged.
                if (!_GibtEsMehrAlsEineGroesseBeimArtikel(rvwArtikelListe))
                {
                    return rvwArtikelListe;
                }

                // Example: three rows of article 10, colour 2, with sizes S, M and L become one
                // row, the first, with its size blanked.
                return new ObservableCollection<RvwArtikelSuche>
                {
                    _ErstelleEinzelnenArtikelOhneGroesse(rvwArtikelListe)
                };
            }

            // Reached with zero or one loaded row. An empty load or an empty barcode list yields
            // an empty collection.
            var barcodeArtikel = barcodeArtikelListe.FirstOrDefault();
            if (barcodeArtikel == null || !rvwArtikelListe.Any())
            {
                return new ObservableCollection<RvwArtikelSuche>();
            }

            // A single row takes size and size position from the first barcode hit, so the result
            // names the scanned size.
            rvwArtikelListe[0].grps_groesse = barcodeArtikel.grps_groesse;
            rvwArtikelListe[0].grps_pos_ref = barcodeArtikel.grps_pos_ref;

            return rvwArtikelListe;
        }

        /// <summary>
        /// Changes and returns the first row itself rather than a new object. The sequence must not
        /// be empty, because First throws otherwise.
        /// </summary>
        private RvwArtikelSuche _ErstelleEinzelnenArtikelOhneGroesse(IEnumerable<RvwArtikelSuche> rvwArtikelListe)
        {
            var rvwArtikelSuche = rvwArtikelListe.First();
            rvwArtikelSuche.grps_groesse = string.Empty;
            rvwArtikelSuche.grps_pos_ref = 0;
            return rvwArtikelSuche;
        }

        /// <summary>
        /// Projects each row to an anonymous pair of article key and colour key. Distinct compares
        /// anonymous types by value, so equal pairs count once.
        /// </summary>
        private bool _GibtEsMehrAlsEineGroesseBeimArtikel(IEnumerable<RvwArtikelSuche> rvwArtikelListe)
        {
            var gruppenListe = rvwArtikelListe.Select(x => new
            {
                artikelSchluessel = x.agru_key_agru,
                farbSchluessel = x.aaus_key_aaus
            }).Distinct();

            return gruppenListe.Count() == 1;
        }

        /// <summary>
        /// Builds an Und root whose list gets one OderInKlammer group per barcode hit, each
        /// requiring agru_key_agru and grps_pos_ref to equal that hit's values. Example: hits (10,
        /// 1) and (10, 2) give two groups, one per size position of article 10.
        /// </summary>
        private Filterkriterium _ErstelleArtikelGroessenFilter(IEnumerable<ArtikelSuche> barcodeArtikelListe)
        {
            var artikelGroessenFilter = new Filterkriterium
            {
                FilterListe = new List<Filterkriterium>(),
                Filtertyp = Filtertyp.Und
            };

            foreach (var barcodeArtikel in barcodeArtikelListe)
            {
                List<Filterkriterium> filterListe;
                // nameof yields the bare property name, here "agru_key_agru", which is used as the
                // column name of the criterion.
                filterListe = Filterkriterium.FilterkriterienFuer(
                    Filtertyp.Und,
                    Operator.Gleich,
                    nameof(barcodeArtikel.agru_key_agru),
                    barcodeArtikel.agru_key_agru);
                filterListe.
                    Add(Filterkriterium.FilterkriteriumFuer(
                        Filtertyp.Und,
                        Operator.Gleich,
                        nameof(barcodeArtikel.grps_pos_ref),
                        barcodeArtikel.grps_pos_ref));

                artikelGroessenFilter.FilterListe.Add(new Filterkriterium { FilterListe = filterListe, Filtertyp = Filtertyp.OderInKlammer });
            }

            return artikelGroessenFilter;
        }

        private static bool _KeineArtikelGefunden(IEnumerable<ArtikelSuche> barcodeSucheErgebnis)
        {
            return barcodeSucheErgebnis == null || !barcodeSucheErgebnis.Any();
        }

        private void _PruefeParameter(ServerParameter serverParameter, string suchText, Int32 maximaleAnzahlTreffer)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException(nameof(serverParameter));
            }
            if (suchText == null)
            {
                throw new ArgumentNullException(nameof(suchText));
            }
            // A limit of 0 or less is rejected, so the mapper always receives at least 1.
            if (maximaleAnzahlTreffer < 1)
            {
                throw new ArgumentException(nameof(maximaleAnzahlTreffer));
            }
        }

        ///<summary>
        /// Sucht nach der eingegebenen Bestellnummer.
        /// Ist der Suchtext durch "@@@" geteilt, wird zusätzlich nach dem Lieferanten gesucht.
        ///</summary>
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<RvwArtikelSuche> HoleSuchergebnisViaBestellnummer(
            ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer)
        {
            try
            {
                _PruefeParameter(
                    parameter,
                    suchText,
                    maximaleAnzahlTreffer);

                // StringSplitOptions.None keeps empty parts, so "4711@@@" gives "4711" and "" and
                // still counts as two parts, searching with an empty supplier. Text without the
                // separator gives one part holding the whole text.
                var splittung = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

                // Only exactly two parts use the supplier search. Three or more parts, as in
                // "a@@@b@@@c", fall through and search by the first part only.
                if (splittung.Length == 2)
                {
                    return Mapper.HoleSuchergebnisViaBestellnummerUndLieferant(
                        parameter,
                        suchText: splittung[0],
                        lieferant: splittung[1],
                        maximaleAnzahlTreffer: maximaleAnzahlTreffer);
                }

                return Mapper.HoleSuchergebnisViaBestellnummer(
                    parameter,
                    splittung[0],
                    maximaleAnzahlTreffer);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, parameter?.UserId, "IPOS");
                throw;
            }
        }
    }
}
