/*
 * Checks the two correction bookers that rewrite evaluation rows in dbo.bkor after an article
 * group or one of its colours has changed. The constructor clears four tables and seeds group 10
 * with two colours, three price levels and three evaluation rows, each with colour text ALT. Facts
 * run a booker inside a DbSession transaction, calling InitialisiereBucher with the transaction's
 * access before Buche, and then read a column back through _Werte. The helpers bind their values
 * by position as @p0, @p1 and so on.
 */
using System;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Eigenschaftsaenderung;
using Implementationen.Buchungen;
using Xunit;

namespace Implementationen.Tests
{
    /// <summary>
    /// Die Korrekturen der Auswertungsdaten nach Artikeländerungen: Bucher, Ausführer und die Prozeduren des Stand-ins.
    /// </summary>
    public class BuchungskorrekturTests : IClassFixture<Datenbank>
    {
        private readonly Datenbank _Datenbank;
        private readonly AbfragenAusfuehrer _Ausfuehrer = new AbfragenAusfuehrer();

        public BuchungskorrekturTests(Datenbank datenbank)
        {
            _Datenbank = datenbank;
            // Runs before every fact, so each starts from the same seed.
            _Sql("DELETE FROM dbo.agru; DELETE FROM dbo.aaus; DELETE FROM dbo.prlp; DELETE FROM dbo.bkor");
            _Sql("INSERT INTO dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_warengrp, agru_key_lief, agru_risiko) VALUES (1, 10, 'A-10', '111', 5, 'R1')");
            _Sql("INSERT INTO dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_farbe, aaus_vkpreis) VALUES (1, 10, 1, 'ROT', 45), (1, 10, 2, 'BLA', 120)");
            _Sql("INSERT INTO dbo.prlp (prlp_mandant, prlp_key_prlp, prlp_preis) VALUES (1, 1, 30), (1, 2, 50), (1, 3, 99999999)");
            // Colour 1 gets an earlier and a later booking, colour 2 one; @p0 is the colour key
            // and @p1 the booking date.
            foreach (var zeile in new[] { new object[] { 1, new DateTime(2026, 1, 5) }, new object[] { 1, new DateTime(2026, 6, 1) }, new object[] { 2, new DateTime(2026, 6, 1) } })
            {
                _Sql("INSERT INTO dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_budat, bkor_warengrp, bkor_key_lief, bkor_risiko, bkor_farbe) VALUES (1, 10, @p0, @p1, '111', 5, 'R1', 'ALT')", zeile);
            }
        }

        [Fact]
        public void PreislagenKorrektur_setzt_die_Preislage_aller_Auswertungszeilen_der_Artikelfarbe()
        {
            // Colour 1 sells at 45, above level 30 and not above 50, so its rows get level key 2.
            var bucher = new BucherPreislagenKorrektur(new BuchungPreislagenKorrektur { Parameter = _Datenbank.Parameter, KeyAgru = 10, KeyAaus = 1 });

            var fehler = new DbSession().FuehreInTransaktionAus(dbZugriff =>
            {
                bucher.InitialisiereBucher(dbZugriff);
                bucher.Buche();
                // These booking errors become the result of FuehreInTransaktionAus.
                return bucher.Buchungsergebnis.Buchungsfehler;
            });

            Assert.False(fehler.HatFehler());
            Assert.Equal("2,2", _Werte("bkor_key_prlp", 1));
            // The booker touches only colour 1, so colour 2 keeps 0.
            Assert.Equal("0", _Werte("bkor_key_prlp", 2));
        }

        [Fact]
        public void VkAuswertKorrektur_schreibt_die_aktuellen_Artikeldaten_ab_dem_Datum()
        {
            // Master data changes first, since the booker reads the current values.
            _Sql("UPDATE dbo.agru SET agru_warengrp = '222', agru_key_lief = 6");
            _Sql("UPDATE dbo.aaus SET aaus_farbe = 'NEU'");
            // AbDatum lies between the two bookings of colour 1, so only its later row takes the
            // new values.
            var bucher = new BucherVkAuswertKorrektur(new BuchungVkAuswertKorrektur { Parameter = _Datenbank.Parameter, KeyAgru = 10, KeyAaus = 1, AbDatum = new DateTime(2026, 3, 1) });

            new DbSession().FuehreInTransaktionAus(dbZugriff =>
            {
                bucher.InitialisiereBucher(dbZugriff);
                bucher.Buche();
                return bucher.Buchungsergebnis.Buchungsfehler;
            });

            // Ordered by booking date, so the first value is the earlier row, which stays as it
            // was.
            Assert.Equal("111,222", _Werte("bkor_warengrp", 1));
            Assert.Equal("5,6", _Werte("bkor_key_lief", 1));
            Assert.Equal("ALT,NEU", _Werte("bkor_farbe", 1));
            Assert.Equal("ALT", _Werte("bkor_farbe", 2));
        }

        [Fact]
        public void Unbekannte_Artikelfarbe_wirft_Buchungsfehler_und_verwirft_die_Transaktion_des_Aufrufers()
        {
            // AbDatum lies before both bookings, so this booker alone would set NEU on both rows
            // of colour 1.
            var auswertKorrektur = new BucherVkAuswertKorrektur(new BuchungVkAuswertKorrektur { Parameter = _Datenbank.Parameter, KeyAgru = 10, KeyAaus = 1, AbDatum = new DateTime(2026, 1, 1) });
            var preislagenKorrektur = new BucherPreislagenKorrektur(new BuchungPreislagenKorrektur { Parameter = _Datenbank.Parameter, KeyAgru = 10, KeyAaus = 9 });
            _Sql("UPDATE dbo.aaus SET aaus_farbe = 'NEU'");

            // The second booker throws for the missing colour 9; the exception leaves
            // FuehreInTransaktionAus and the first booker's writes are rolled back.
            var ausnahme = Assert.Throws<Buchungsfehler>(() => new DbSession().FuehreInTransaktionAus(dbZugriff =>
            {
                auswertKorrektur.InitialisiereBucher(dbZugriff);
                auswertKorrektur.Buche();
                preislagenKorrektur.InitialisiereBucher(dbZugriff);
                preislagenKorrektur.Buche();
                return null;
            }));

            // The message names group and colour as 10/9, and the exception carries exactly one
            // error message.
            Assert.Equal("Die Artikelfarbe 10/9 gibt es nicht.", ausnahme.Message);
            Assert.Single(ausnahme.Fehler.Fehlermeldungen);
            Assert.Equal("ALT,ALT", _Werte("bkor_farbe", 1));
            // An unknown group 11 also throws, even when Buche runs without InitialisiereBucher.
            Assert.Throws<Buchungsfehler>(() => new BucherPreislagenKorrektur(new BuchungPreislagenKorrektur { Parameter = _Datenbank.Parameter, KeyAgru = 11, KeyAaus = 1 }).Buche());
        }

        private void _Sql(string sql, params object[] werte)
        {
            _Ausfuehrer.FuehreStatementAus(_Datenbank.Parameter, sql, werte.Select((x, i) => _Ausfuehrer.ErzeugeParameter("@p" + i, x)).ToArray(), CommandType.Text);
        }

        /// <summary>
        /// Returns the column's values for one colour ordered by booking date and joined with
        /// commas, such as "2,2"; an empty string when no row matches.
        /// </summary>
        private string _Werte(string spalte, byte keyAaus)
        {
            using (var reader = _Ausfuehrer.ErstelleReader(_Datenbank.Parameter, "SELECT " + spalte + " FROM dbo.bkor WHERE bkor_key_aaus = @p0 ORDER BY bkor_budat",
                new[] { _Ausfuehrer.ErzeugeParameter("@p0", keyAaus) }, CommandType.Text))
            {
                var werte = new System.Collections.Generic.List<string>();
                while (reader.Read())
                {
                    werte.Add(Convert.ToString(reader[0]));
                }
                return string.Join(",", werte);
            }
        }
    }
}
