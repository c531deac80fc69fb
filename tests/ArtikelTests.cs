/*
 * Exercises the article master-data services against a real database: articles, barcodes, size
 * runs, article properties, promotions and many small code tables. Every test takes connection
 * parameters for its own client number from the shared Datenbank fixture, so rows from one test
 * never show up in another. The code-table theories reach each service only through reflection, so
 * a single test body covers many unrelated implementation types. Those theories use the helpers
 * _Rufe, _Liste and _Wert at the end of the class, and expect each type to offer the method names
 * they call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Die Stammdaten der Artikel: Artikel, Barcodes, Größengänge, Artikeleigenschaften, Aktionen und die kleinen Tabellen.
    /// Jeder Test arbeitet unter einem eigenen Mandanten.
    /// </summary>
    public class ArtikelTests : IClassFixture<Datenbank>
    {
        /// <summary>
        /// The fixture is created once and shared by all tests in the class, so keeping the data
        /// apart depends only on each test using a different client number.
        /// </summary>
        private readonly Datenbank _Datenbank;

        public ArtikelTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
        }

        [Fact]
        public void Artikel()
        {
            // Client 11 is used only here, so the article keys 10, 20 and 30 and the numbers saved
            // below cannot clash with other tests.
            var parameter = _Datenbank.Fuer(11);
            var service = new AgruImplementation();
            // The list is saved in one call. The assertions that follow depend on all three
            // articles being stored, including the article numbers 1000100 and 1000101 and the
            // three product-group strings.
            Assert.False(service.SpeichereListe(parameter, new List<Agru> { _Artikel(10, "1000100", "123456"), _Artikel(20, "1000101", "124000"), _Artikel(30, "2000", "555111") }).HatFehler());

            Assert.Equal("1000101", service.HoleArtikelFuer(parameter, 20).agru_anr);
            Assert.False(service.IstDieArtikelnummerEindeutig(parameter, "1000100"));
            Assert.True(service.IstDieArtikelnummerEindeutig(parameter, "1000102"));
            // Starting from 1000100, the expected result skips 1000100 and 1000101 because both
            // are already saved, and lands on 1000102.
            Assert.Equal("1000102", service.ErmittleNaechsteFreieArtikelnummer(parameter, "1000100", 4, 3));
            // With the arguments 0 and 4, the next free number after 2000 is expected to be 2001,
            // since only 2000 exists in that range.
            Assert.Equal("2001", service.ErmittleNaechsteFreieArtikelnummer(parameter, "2000", 0, 4));
            // The next article after key 10 is 20. Key 30 is the highest saved key, so asking for
            // the one after it returns null rather than wrapping around.
            Assert.Equal(20, service.ErmittleNaechstenArtikelFuer(parameter, 10).agru_key_agru);
            Assert.Null(service.ErmittleNaechstenArtikelFuer(parameter, 30));

            // Setting the deletion flag fills agru_deldat, and AktiviereFuer clears it again. The
            // article row stays in place throughout, so HoleArtikelFuer still finds it.
            Assert.False(service.SetzeLoeschkennzeichenFuer(parameter, 20).HatFehler());
            Assert.NotNull(service.HoleArtikelFuer(parameter, 20).agru_deldat);
            Assert.False(service.AktiviereFuer(parameter, 20).HatFehler());
            Assert.Null(service.HoleArtikelFuer(parameter, 20).agru_deldat);
            // AktualisiereEditdat stamps only the article it is given. Article 20 still has no
            // edit date afterwards, even though it was flagged and reactivated above.
            Assert.False(service.AktualisiereEditdat(parameter, 30).HatFehler());
            Assert.NotNull(service.HoleArtikelFuer(parameter, 30).agru_editdat);
            Assert.Null(service.HoleArtikelFuer(parameter, 20).agru_editdat);

            // The argument 3 cuts each product group to its first three characters: 123456 gives
            // 123, 124000 gives 124 and 555111 gives 555.
            Assert.Equal(new[] { "123", "124", "555" }, service.ErmittleVerwendeteWarengruppen(parameter, 3).OrderBy(x => x));
            Assert.Equal(new[] { "1000100", "1000101", "2000" }, service.ErmittleVerwendeteArtikelnummern(parameter).OrderBy(x => x));
            Assert.Equal(13, service.ErmittleEtiketten(parameter).Count);
        }

        [Fact]
        public void Barcodes()
        {
            // _Artikelstamm prepares articles 10, 20 and 30, the D and K size runs, suppliers 5
            // and 6, and two aaus rows for article 10.
            var parameter = _Artikelstamm(12);
            var service = new AeanImplementation();
            // The barcodes are inserted with raw SQL so that aean_key_lief can be set freely. Only
            // the second row, at position 3, names supplier 6.
            Datenbank.Sql(parameter, "INSERT INTO dbo.aean (aean_mandant, aean_ean13, aean_key_agru, aean_key_aaus, aean_pos_ref, aean_key_lief) VALUES " +
                            "(12, '4000000000017', 10, 1, 1, NULL), (12, '4000000000024', 10, 1, 3, 6), (12, '4000000000031', 10, 2, 1, NULL), (12, '4000000000048', 20, 1, 1, NULL)");

            // Only the two barcodes of article 10 with aaus 1 match. 031 belongs to aaus 2 and 048
            // belongs to article 20.
            Assert.Equal(new[] { "4000000000017", "4000000000024" }, service.HoleEanListeFuer(parameter, 10, 1).OrderBy(x => x));
            // Only a barcode with a supplier key counts as a supplier barcode, so only 024 is
            // returned.
            Assert.Equal("4000000000024", service.HoleLieferantenBarcodesFuer(parameter, 10, 1).Single().aean_ean13);
            Assert.True(service.GibtEsBarcodesFuer(parameter, 10, 2));
            Assert.False(service.GibtEsBarcodesFuer(parameter, 10, 3));
            Assert.Equal(2, service.HoleAlleFuer(parameter, "4000000000031").Single().aean_key_aaus);
            // 017 and 024 are expected. Article 10 is EDI and its aaus 1 row has no image name.
            // 031 is excluded because aaus 2 has bild.jpg, and 048 is excluded because article 20
            // is not EDI.
            Assert.Equal(new[] { "4000000000017", "4000000000024" }, service.HoleEdiArtikelOhneBilder(parameter).Select(x => x.aean_ean13).OrderBy(x => x));

            // Barcodes are listed along the D size run of article 10: position 1 is size 36,
            // position 3 is size 38.
            var mitGroessen = service.HoleBarcodesInklGg(parameter, 10, 1);
            // Position 2 has no barcode, so size 37 still appears but with an empty EAN and empty
            // supplier. The NULL supplier of 017 is shown as Lief5, the supplier of the article.
            Assert.Equal(new[] { "36:4000000000017:Lief5", "37::", "38:4000000000024:Lief6" }, mitGroessen.Select(x => x.EingabeGroesse + ":" + x.aean_ean13 + ":" + x.lief_kurz));
            Assert.Null(mitGroessen[1].aean_key_lief);

            // Article 30 has no barcodes at all. Every size of its run is still returned, each
            // carrying supplier 5 from the article and an empty EAN.
            var ohneBarcodes = service.HoleBarcodesInklGg(parameter, 30, 1);
            Assert.Equal(new[] { "36", "37", "38" }, ohneBarcodes.Select(x => x.EingabeGroesse));
            Assert.All(ohneBarcodes, x => Assert.Equal("5:Lief5:", x.aean_key_lief + ":" + x.lief_kurz + ":" + x.aean_ean13));
        }

        [Fact]
        public void Barcodes_in_einer_Transaktion_speichern()
        {
            // Client 13 gets its own copy of the article master data, so the EANs used here cannot
            // collide with the Barcodes test.
            var parameter = _Artikelstamm(13);
            var service = new AeanImplementation();
            // The second barcode holds x characters. After saving it is expected back as
            // 9999900000001, so the stored value is generated during the save.
            var liste = new List<Aean> { _Barcode("4000000000017", 10, 1), _Barcode("99999xxxxxxxx", 10, 2) };

            Assert.False(service.SpeichereListeInTransaktion(parameter, liste).HatFehler());
            Assert.Equal(new[] { "4000000000017", "9999900000001" }, service.HoleEanListeFuer(parameter, 10, 1).OrderBy(x => x));
            // Saving barcodes for article 10 also sets that article's edit date.
            Assert.NotNull(new AgruImplementation().HoleArtikelFuer(parameter, 10).agru_editdat);

            // 017 is already in use, so the whole list is rejected with this message. The new 055
            // for article 20 at position 1 is not stored either.
            var doppelt = service.SpeichereListeInTransaktion(parameter, new List<Aean> { _Barcode("4000000000055", 20, 1), _Barcode("4000000000017", 20, 2) });
            Assert.Equal("Der Barcode 4000000000017 ist schon vergeben.", doppelt.Fehlermeldungen.Single().Fehlermeldung);
            Assert.False(service.GibtEsBarcodesFuer(parameter, 20, 1));

            // Once article 10 carries the deletion flag, 017 may be saved for article 20.
            // Afterwards 017 belongs only to article 20, and article 10 keeps just the generated
            // barcode.
            new AgruImplementation().SetzeLoeschkennzeichenFuer(parameter, 10);
            Assert.False(service.SpeichereListeInTransaktion(parameter, new List<Aean> { _Barcode("4000000000017", 20, 2) }).HatFehler());
            Assert.Equal(20, service.HoleAlleFuer(parameter, "4000000000017").Single().aean_key_agru);
            Assert.Equal("9999900000001", service.HoleEanListeFuer(parameter, 10, 1).Single());

            // The same new EAN appears twice in one list. The database reports the error, and
            // neither copy remains, because both are written in one transaction.
            var zweimal = service.SpeichereListeInTransaktion(parameter, new List<Aean> { _Barcode("4000000000062", 20, 3), _Barcode("4000000000062", 20, 4) });
            Assert.Equal(FehlerNummer.DatenbankFehler, zweimal.Fehlermeldungen.Single().Fehlernummer);
            Assert.Empty(service.HoleAlleFuer(parameter, "4000000000062"));
        }

        [Fact]
        public void Groessengaenge()
        {
            var parameter = _Artikelstamm(14);
            var service = new GrpsImplementation();

            // LadeGroessen returns the sizes of run D. LadeArtikelgroessen finds the same sizes
            // through the agru_gg value D of article 10.
            Assert.Equal(new[] { "36", "37", "38" }, service.LadeGroessen(parameter, "D").OrderBy(x => x.grps_pos_ref).Select(x => x.grps_groesse));
            Assert.Equal(new[] { "36", "37", "38" }, service.LadeArtikelgroessen(parameter, 10).Select(x => x.grps_groesse));
            Assert.Equal("37", service.LadeGroesse(parameter, 10, 2).grps_groesse);
            // The filter matches size M, which exists only in run K. The count argument 2 matches
            // K with its two sizes, and 3 matches nothing.
            var groesseM = Filterkriterium.FilterkriterienFuer<Grps>(Filtertyp.Und, Operator.Gleich, x => x.grps_groesse, "M");
            Assert.Equal("K", service.HoleDiePassendenGroessengaengeFuer(parameter, groesseM, 2).Single().grps_gg);
            Assert.Empty(service.HoleDiePassendenGroessengaengeFuer(parameter, groesseM, 3));
            // With no filter and count 0 the result is empty. With count 3 the three sizes of run
            // D come back.
            Assert.Empty(service.HoleDiePassendenGroessengaengeFuer(parameter, new List<Filterkriterium>(), 0));
            Assert.Equal(new[] { "36", "37", "38" }, service.HoleDiePassendenGroessengaengeFuer(parameter, new List<Filterkriterium>(), 3).Select(x => x.grps_groesse).OrderBy(x => x));
            // A null filter list is rejected with ArgumentNullException instead of being treated
            // as an empty list.
            Assert.Throws<ArgumentNullException>(() => service.HoleDiePassendenGroessengaengeFuer(parameter, null, 3));
            // Each run yields its size at the highest position: 38 for D (position 3) and M for K
            // (position 2).
            Assert.Equal(new[] { "D:38", "K:M" }, service.HoleGroessteGroessePerGroessenGang(parameter).Select(x => x.grps_gg + ":" + x.grps_groesse).OrderBy(x => x));

            // The search returns an object list, which the helper casts, orders by position and
            // joins with commas.
            Func<string, string> suche = text => string.Join(",", service.HoleSuchergebnisFuer(parameter, text, 10, GruppierungsebeneTyp.Agru, "").Wert.Cast<Grps>().OrderBy(x => x.grps_pos_ref).Select(x => x.grps_groesse));
            // A bare run code returns that run's sizes. After the @@@ separator, a size that
            // exists (37) narrows the result. An unknown size (9) or an empty part after the
            // separator returns the whole run.
            Assert.Equal("S,M", suche("K"));
            Assert.Equal("37", suche("D@@@37"));
            Assert.Equal("36,37,38", suche("D@@@9"));
            Assert.Equal("36,37,38", suche("D@@@"));
        }

        [Fact]
        public void Artikeleigenschaften()
        {
            var parameter = _Datenbank.Fuer(15);
            var eigenschaften = new AeigImplementation();
            // Property keys 1, 2 and 4 belong to aebe 1 and key 3 to aebe 2. Both Rot and Rosé
            // start with R.
            Assert.False(eigenschaften.SpeichereListe(parameter, new List<Aeig> { _Eigenschaft(1, 1, "R01", "Rot"), _Eigenschaft(2, 1, "B01", "Blau"), _Eigenschaft(4, 1, "X", "Rosé"), _Eigenschaft(3, 2, "R02", "Rosa") }).HatFehler());

            Func<string, IEnumerable<int>> suche = text => eigenschaften.HoleSuchergebnisFuer(parameter, text, 10, GruppierungsebeneTyp.Agru).Wert.Cast<Aeig>().Select(x => x.aeig_key_aeig).OrderBy(x => x);
            // R* before the separator and aebe 1 after it give keys 1 (Rot) and 4 (Rosé). Rosa
            // also starts with R but belongs to aebe 2.
            Assert.Equal(new[] { 1, 4 }, suche("R*@@@1"));
            Assert.Equal(new[] { 3 }, suche("@@@2"));
            // A search text without the @@@ separator throws NotImplementedException instead of
            // returning a result.
            Assert.Throws<NotImplementedException>(() => suche("Rot"));

            var service = new ArtikelEigenschaftenImplementation();
            // Assignments link aebe 1 to properties 1 and 2, and aebe 2 to property 3. Filtering
            // on aebe 1 returns the first two, each with its Aeig loaded (Rot, Blau).
            Assert.False(service.SpeichereAezaListe(parameter, new List<Aeza> { _Zuordnung(1, 1), _Zuordnung(1, 2), _Zuordnung(2, 3) }).HatFehler());
            var bereich1 = service.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Aeza>(Filtertyp.Und, Operator.Gleich, x => x.aeza_key_aebe, 1));
            Assert.Equal(new[] { "1:Blau", "1:Rot" }, bereich1.Select(x => x.AezaKeyAebe + ":" + x.Aeig.aeig_bez).OrderBy(x => x));
        }

        [Fact]
        public void Aktionen()
        {
            var parameter = _Datenbank.Fuer(16);
            var service = new AktiImplementation();
            // ErzeugeNeueAktion writes the assigned number into the object passed to it. The two
            // new objects therefore carry 1 and 2 in the order they were created.
            var erste = new Akti();
            var zweite = new Akti();

            Assert.False(service.ErzeugeNeueAktion(parameter, erste).HatFehler());
            Assert.False(service.ErzeugeNeueAktion(parameter, zweite).HatFehler());
            Assert.Equal(new[] { 1, 2 }, new[] { erste.akti_aktion, zweite.akti_aktion });
            Assert.Equal(2, service.HoleAlle(parameter).Count);
            // A null promotion does not throw. It comes back as a FehlerObjekt holding this
            // message.
            Assert.Equal("Vorgang Fehlgeschlagen", service.ErzeugeNeueAktion(parameter, null).Fehlermeldungen.Single().Fehlermeldung);
        }

        [Theory]
        [InlineData(typeof(AnlaImplementation), "anla_anla")]
        [InlineData(typeof(NaplImplementation), "napl_napl")]
        [InlineData(typeof(NaprImplementation), "napr_napr")]
        [InlineData(typeof(NaveImplementation), "nave_nave")]
        [InlineData(typeof(NaenImplementation), "naen_naen")]
        [InlineData(typeof(NamaImplementation), "nama_nama")]
        [InlineData(typeof(OfarImplementation), "ofar_ofar")]
        [InlineData(typeof(OkatImplementation), "okat_okat")]
        [InlineData(typeof(OmatImplementation), "omat_omat")]
        [InlineData(typeof(FormImplementation), "form_form")]
        [InlineData(typeof(FuttImplementation), "futt_futter")]
        [InlineData(typeof(MatrImplementation), "matr_matr")]
        [InlineData(typeof(LageImplementation), "lage_lagerplatz")]
        [InlineData(typeof(SohlImplementation), "sohl_sohle")]
        [InlineData(typeof(WeitImplementation), "weit_weite")]
        [InlineData(typeof(ErleImplementation), "erle_erlebnis")]
        [InlineData(typeof(BranImplementation), "bran_branche")]
        [InlineData(typeof(AbsaImplementation), "absa_absa")]
        [InlineData(typeof(RisiImplementation), "risi_risiko")]
        [InlineData(typeof(HochImplementation), "hoch_hoch")]
        [InlineData(typeof(WassImplementation), "wass_wass")]
        [InlineData(typeof(AcodImplementation), "acod_aktionscode")]
        [InlineData(typeof(BugrImplementation), "bugr_grund")]
        [InlineData(typeof(KrkaImplementation), "krka_kartentyp")]
        [InlineData(typeof(JzkzImplementation), "jzkz_jzkz")]
        [InlineData(typeof(ReduImplementation), "redu_redgru")]
        [InlineData(typeof(ReerImplementation), "reer_reer")]
        [InlineData(typeof(ReklImplementation), "rekl_reklgru")]
        [InlineData(typeof(RelaImplementation), "rela_rela")]
        [InlineData(typeof(RemaImplementation), "rema_rema")]
        [InlineData(typeof(BeigImplementation), "beig_eigenschaft")]
        [InlineData(typeof(BreiImplementation), "brei_brei")]
        [InlineData(typeof(EinlImplementation), "einl_einl")]
        [InlineData(typeof(GutaImplementation), "guta_nummer")]
        public void Kennzeichentabellen(Type klasse, string kennzeichen)
        {
            // All rows of this theory share client 17. Each row uses a different table, so each
            // sees its own codes starting at 1.
            var parameter = _Datenbank.Fuer(17);
            // The service is created through its parameterless constructor. After that it is
            // reached only through _Rufe, because the types share no common interface here.
            var service = Activator.CreateInstance(klasse);
            Func<IAbbildung> erstelle = () => (IAbbildung)_Rufe(service, "ErstelleNeuesElement", parameter);
            Func<IAbbildung, FehlerObjekt> speichere = x => (FehlerObjekt)_Rufe(service, "Speichere", parameter, x);
            // The code column of each table is passed in as a property name, since it differs from
            // table to table (for example futt_futter, guta_nummer).
            Func<IAbbildung, string> code = x => Convert.ToString(_Wert(x, kennzeichen));

            var erstes = erstelle();
            // The table prefix is the element type name in lower case. A key property named
            // prefix_key_prefix is looked up and may not exist.
            var tabelle = erstes.GetType().Name.ToLowerInvariant();
            var schluessel = erstes.GetType().GetProperty($"{tabelle}_key_{tabelle}");
            // A new element starts with code 1, an empty description, editor 7 and status Neu. Its
            // edit date is already filled in.
            Assert.Equal(new object[] { "1", string.Empty, (short)7, ElementStatus.Neu }, new[] { code(erstes), _Wert(erstes, tabelle + "_bez"), _Wert(erstes, tabelle + "_editor"), erstes.Status });
            Assert.NotNull(_Wert(erstes, tabelle + "_editdat"));
            Assert.False(speichere(erstes).HatFehler());
            // Tables with a key column receive key 1 when saved. For tables without one, both
            // sides of the comparison are null.
            Assert.Equal(schluessel == null ? null : (object)1, schluessel?.GetValue(erstes));

            var zweites = erstelle();
            Assert.Equal("2", code(zweites));
            Assert.False(((FehlerObjekt)_Rufe(service, "SpeichereListe", parameter, _Liste(zweites.GetType(), zweites))).HatFehler());
            Assert.Equal(schluessel == null ? null : (object)2, schluessel?.GetValue(zweites));
            // The duplicate-code check runs only where the code itself identifies the row (no key
            // column), and for brei, einl and guta. A copy of code 1 must then fail in the
            // database.
            if (schluessel == null || new[] { "brei", "einl", "guta" }.Contains(tabelle))
            {
                var doppelt = erstelle();
                // The code property is looked up on the type of the first element, which has the
                // same type as the duplicate.
                erstes.GetType().GetProperty(kennzeichen).SetValue(doppelt, _Wert(erstes, kennzeichen));
                Assert.Equal(FehlerNummer.DatenbankFehler, speichere(doppelt).Fehlermeldungen.Single().Fehlernummer);
            }

            // Changing the description and setting status Geaendert makes Speichere update the
            // row. The key stays 1.
            erstes.GetType().GetProperty(tabelle + "_bez").SetValue(erstes, "geändert");
            erstes.Status = ElementStatus.Geaendert;
            Assert.False(speichere(erstes).HatFehler());
            Assert.Equal(schluessel == null ? null : (object)1, schluessel?.GetValue(erstes));
            var alle = ((IEnumerable<IAbbildung>)_Rufe(service, "HoleAlle", parameter)).ToList();
            // Rows are ordered by code, so code 1 comes first. A description that reads back as
            // null is compared as an empty string.
            Assert.Equal(new object[] { "geändert", string.Empty }, alle.OrderBy(code).Select(x => _Wert(x, tabelle + "_bez") ?? string.Empty));

            // After deleting the second row, only code 1 is left. Client 19 has none of these
            // rows, which shows that HoleAlle filters by client.
            Assert.False(((FehlerObjekt)_Rufe(service, "Loesche", parameter, zweites)).HatFehler());
            Assert.Equal("1", code(((IEnumerable<IAbbildung>)_Rufe(service, "HoleAlle", parameter)).Single()));
            Assert.Empty((IEnumerable<IAbbildung>)_Rufe(service, "HoleAlle", _Datenbank.Fuer(19)));
        }

        [Fact]
        public void Kennzeichentabellen_ueber_die_Konstruktoren_mit_Mapper()
        {
            var parameter = _Datenbank.Fuer(20);
            // All services in this test share one session factory. The single-argument
            // constructors create their own sessions.
            var sitzungen = new DbSessionFactory();
            var services = new object[]
            {
                new NaveImplementation(DatenMapperFabrik.Erzeuge<INaveMapper>(), sitzungen),
                new AnlaImplementation(DatenMapperFabrik.Erzeuge<IAnlaMapper>()), new AnlaImplementation(DatenMapperFabrik.Erzeuge<IAnlaMapper>(), sitzungen),
                new HochImplementation(DatenMapperFabrik.Erzeuge<IHochMapper>()), new HochImplementation(DatenMapperFabrik.Erzeuge<IHochMapper>(), sitzungen),
                new WassImplementation(DatenMapperFabrik.Erzeuge<IWassMapper>()), new WassImplementation(DatenMapperFabrik.Erzeuge<IWassMapper>(), sitzungen),
                new OfarImplementation(DatenMapperFabrik.Erzeuge<IOfarMapper>()), new OfarImplementation(DatenMapperFabrik.Erzeuge<IOfarMapper>(), sitzungen),
                new OkatImplementation(DatenMapperFabrik.Erzeuge<IOkatMapper>()), new OkatImplementation(DatenMapperFabrik.Erzeuge<IOkatMapper>(), sitzungen),
                new OmatImplementation(DatenMapperFabrik.Erzeuge<IOmatMapper>()), new OmatImplementation(DatenMapperFabrik.Erzeuge<IOmatMapper>(), sitzungen),
                new BreiImplementation(new BreiMapper()), new BreiImplementation(new BreiMapper(), sitzungen),
                new EinlImplementation(new EinlMapper()), new EinlImplementation(new EinlMapper(), sitzungen)
            };
            // Select runs lazily inside string.Join below, so the rows are saved in array order.
            // The second instance of each pair therefore receives key 2.
            var schluessel = services.Select(service =>
            {
                var neu = (IAbbildung)_Rufe(service, "ErstelleNeuesElement", parameter);
                var tabelle = neu.GetType().Name.ToLowerInvariant();
                Assert.False(((FehlerObjekt)_Rufe(service, "Speichere", parameter, neu)).HatFehler());
                return $"{tabelle}:{_Wert(neu, $"{tabelle}_key_{tabelle}")}";
            });
            // Each pair of instances works on the same table under client 20, so keys keep
            // counting from one instance to the next. nave appears once and only gets key 1.
            Assert.Equal("nave:1 anla:1 anla:2 hoch:1 hoch:2 wass:1 wass:2 ofar:1 ofar:2 okat:1 okat:2 omat:1 omat:2 brei:1 brei:2 einl:1 einl:2", string.Join(" ", schluessel));
        }

        [Theory]
        [InlineData(typeof(AebeImplementation))]
        [InlineData(typeof(AetgImplementation))]
        [InlineData(typeof(AezaImplementation))]
        [InlineData(typeof(ArltImplementation))]
        [InlineData(typeof(ArauImplementation))]
        [InlineData(typeof(AnarImplementation))]
        [InlineData(typeof(AkzuImplementation))]
        [InlineData(typeof(AuktImplementation))]
        [InlineData(typeof(AmkoImplementation))]
        [InlineData(typeof(PrakImplementation))]
        [InlineData(typeof(PrapImplementation))]
        [InlineData(typeof(SpedImplementation))]
        [InlineData(typeof(VereImplementation))]
        [InlineData(typeof(MwkzImplementation))]
        [InlineData(typeof(LisoImplementation))]
        [InlineData(typeof(RabkImplementation))]
        [InlineData(typeof(RabmImplementation))]
        [InlineData(typeof(RefnImplementation))]
        [InlineData(typeof(BldiImplementation))]
        [InlineData(typeof(DikuImplementation))]
        [InlineData(typeof(EtgrImplementation))]
        public void Einfache_Tabellen(Type klasse)
        {
            // Client 18 is shared by all rows of this theory. Each row works on a different table.
            var parameter = _Datenbank.Fuer(18);
            var service = Activator.CreateInstance(klasse);
            // The element type is read from the generic argument of the IImplementation`1
            // interface that the service implements. Without that interface, GetInterface returns
            // null and the test throws.
            var element = klasse.GetInterface("IImplementation`1").GetGenericArguments()[0];
            // Every property marked with KeyAttribute is treated as a key, including composite
            // keys. All of them receive the same number.
            var schluessel = element.GetProperties().Where(x => x.IsDefined(typeof(System.ComponentModel.DataAnnotations.KeyAttribute), false)).ToList();
            var bezeichnung = element.GetProperties().SingleOrDefault(x => x.Name.EndsWith("_bez"));
            // Builds a row whose keys all equal the given number, converted to each key's own
            // property type. A description is set only if a property ending in _bez exists.
            Func<int, IAbbildung> neu = nummer =>
            {
                var zeile = (IAbbildung)Activator.CreateInstance(element);
                schluessel.ForEach(x => x.SetValue(zeile, Convert.ChangeType(nummer, x.PropertyType)));
                bezeichnung?.SetValue(zeile, "Zeile " + nummer);
                zeile.Status = ElementStatus.Neu;
                return zeile;
            };
            var liste = _Liste(element, neu(1), neu(2));

            Assert.False(((FehlerObjekt)_Rufe(service, "SpeichereListe", parameter, liste)).HatFehler());
            // The filter names the first key property by its string name and compares it with 2.
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, schluessel[0].Name, 2);
            var zweite = ((IEnumerable)_Rufe(service, "HoleAlleFuerFilter", parameter, filter)).Cast<IAbbildung>().Single();
            bezeichnung?.SetValue(zweite, "geändert");
            zweite.Status = ElementStatus.Geaendert;
            Assert.False(((FehlerObjekt)_Rufe(service, "Speichere", parameter, zweite)).HatFehler());
            // The first row of the original list is deleted, so the single remaining row must
            // carry key 2 and the changed description.
            Assert.False(((FehlerObjekt)_Rufe(service, "Loesche", parameter, liste[0])).HatFehler());

            var uebrig = ((IEnumerable)_Rufe(service, "HoleAlle", parameter)).Cast<IAbbildung>().Single();
            Assert.Equal(2, Convert.ToInt32(schluessel[0].GetValue(uebrig)));
            Assert.Equal(bezeichnung == null ? null : "geändert", bezeichnung?.GetValue(uebrig));
            // An unused client returns no rows from any of these tables.
            Assert.Empty((IEnumerable)_Rufe(service, "HoleAlle", _Datenbank.Fuer(19)));
        }

        [Fact]
        public void Pfade_der_Haendler()
        {
            var service = new BrilImplementation();
            // These rows have no client number, so a random dealer ID keeps this test's rows apart
            // from others.
            var haendler = "H" + Guid.NewGuid().ToString("N").Substring(0, 10);

            Assert.False(service.SpeicherePfadFuer(haendler, @"C:\alt").HatFehler());
            // Saving a path a second time for the same dealer replaces the first one instead of
            // adding a row, so exactly one entry with the new path remains.
            Assert.False(service.SpeicherePfadFuer(haendler, @"C:\neu").HatFehler());
            var eintrag = service.HoleAlleFuerHaendlerId(haendler).Single();
            Assert.Equal(@"C:\neu", eintrag.bril_pfad);
            // The date is set to the current time when the path is saved. One minute of tolerance
            // allows for a slow database.
            Assert.True(eintrag.bril_datum > DateTime.Now.AddMinutes(-1));

            var server = new ServerParameter { DbServer = "localhost" };
            // This entry is dated ten days back and saved directly through Speichere with a server
            // parameter.
            var alt = new Bril { bril_haendlerid = haendler + "A", bril_pfad = @"C:\frueher", bril_datum = DateTime.Now.AddDays(-10), Status = ElementStatus.Neu };
            Assert.False(service.Speichere(server, alt).HatFehler());
            // With 5 days, only the old entry is returned, so the result holds entries older than
            // that limit. The StartsWith filter leaves out rows from other runs.
            Assert.Equal(new[] { alt.bril_haendlerid }, service.HoleAlleFuerZeitraum(5).Select(x => x.bril_haendlerid).Where(x => x.StartsWith(haendler)));
            // A period of 0 days returns null, not an empty list.
            Assert.Null(service.HoleAlleFuerZeitraum(0));

            // An empty dealer ID and a null path are each refused with their own message.
            Assert.Equal("Es wurde keine Händler-ID angegeben.", service.SpeicherePfadFuer("", @"C:\x").Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal("Es wurde kein Pfad angegeben.", service.SpeicherePfadFuer(haendler, null).Fehlermeldungen.Single().Fehlermeldung);

            // Both entries are deleted in one call, which leaves nothing under the random dealer
            // prefix.
            Assert.False(service.LoescheListe(new List<Bril> { eintrag, alt }).HatFehler());
            Assert.Empty(service.HoleAlleFuerHaendlerId(haendler));
        }

        /// <summary>
        /// Builds the article master data for one client and returns its parameters. Articles 10
        /// and 30 are EDI, all three articles use size run D and supplier 5, and article 10 gets
        /// aaus rows 1 (no image) and 2 (with image).
        /// </summary>
        private ServerParameter _Artikelstamm(int mandant)
        {
            var parameter = _Datenbank.Fuer(mandant);
            var artikel = new List<Agru> { _Artikel(10, "A10", "111"), _Artikel(20, "A20", "111"), _Artikel(30, "A30", "111") };
            artikel[0].agru_edi_artikel = true;
            artikel[2].agru_edi_artikel = true;
            Assert.False(new AgruImplementation().SpeichereListe(parameter, artikel).HatFehler());
            // Each entry has the form run:position:size. The size text is also used as the print
            // text.
            var groessen = new[] { "D:1:36", "D:2:37", "D:3:38", "K:1:S", "K:2:M" }.Select(x => x.Split(':'))
                .Select(x => new Grps { grps_gg = x[0], grps_pos_ref = byte.Parse(x[1]), grps_groesse = x[2], grps_druck = x[2], Status = ElementStatus.Neu }).ToList();
            Assert.False(new GrpsImplementation().SpeichereListe(parameter, groessen).HatFehler());
            // Suppliers 5 and 6 are inserted directly, giving the names Lief5 and Lief6 that the
            // barcode assertions expect.
            Datenbank.Sql(parameter, $"INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_kurz) VALUES ({mandant}, 5, 'Lief5'), ({mandant}, 6, 'Lief6')");
            Datenbank.Sql(parameter, $"INSERT INTO dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_farbe, aaus_bild_name) VALUES ({mandant}, 10, 1, 'ROT', NULL), ({mandant}, 10, 2, 'BLA', 'bild.jpg')");
            return parameter;
        }

        /// <summary>
        /// Every test article gets size run D and supplier 5. The barcode and size-run tests rely
        /// on both values.
        /// </summary>
        private static Agru _Artikel(int key, string artikelnummer, string warengruppe)
        {
            return new Agru { agru_key_agru = key, agru_anr = artikelnummer, agru_warengrp = warengruppe, agru_gg = "D", agru_key_lief = 5, Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Every test barcode uses aaus 1. Only the article and the position vary.
        /// </summary>
        private static Aean _Barcode(string ean, int keyAgru, byte position)
        {
            return new Aean { aean_ean13 = ean, aean_key_agru = keyAgru, aean_key_aaus = 1, aean_pos_ref = position, Status = ElementStatus.Neu };
        }

        private static Aeig _Eigenschaft(int key, int keyAebe, string kennzeichen, string bezeichnung)
        {
            return new Aeig { aeig_key_aeig = key, aeig_key_aebe = keyAebe, aeig_aeig = kennzeichen, aeig_bez = bezeichnung, Status = ElementStatus.Neu };
        }

        private static Aeza _Zuordnung(int keyAebe, int keyAeig)
        {
            return new Aeza { aeza_key_aebe = keyAebe, aeza_key_aeig = keyAeig, Status = ElementStatus.Neu };
        }

        /// <summary>
        /// GetMethod by name alone needs exactly one public method with that name. An overloaded
        /// name throws AmbiguousMatchException, and a missing one makes Invoke throw
        /// NullReferenceException.
        /// </summary>
        private static object _Rufe(object service, string methode, params object[] argumente)
        {
            return service.GetType().GetMethod(methode).Invoke(service, argumente);
        }

        /// <summary>
        /// Creates a List of the runtime element type, so that reflective calls whose parameter is
        /// a typed list accept it. A List of IAbbildung would not convert to that parameter type.
        /// </summary>
        private static IList _Liste(Type element, params IAbbildung[] zeilen)
        {
            var liste = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (var zeile in zeilen)
            {
                liste.Add(zeile);
            }
            return liste;
        }

        /// <summary>
        /// Reads a public property by its name. A name that does not exist gives a null
        /// PropertyInfo, and GetValue then throws.
        /// </summary>
        private static object _Wert(object element, string eigenschaft)
        {
            return element.GetType().GetProperty(eigenschaft).GetValue(element);
        }

    }
}
