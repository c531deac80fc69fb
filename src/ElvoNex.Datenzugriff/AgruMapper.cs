/*
 * Article mapper that mixes filter-based loads with direct SQL through Ausfuehrer. It finds the
 * next article by key, computes a free article number, sets or clears the delete and edit dates,
 * and lists the used numbers and merchandise-group prefixes. Every direct statement is limited to
 * the mandant through _Parameter, and every update runs through _Setze inside _Schreibe.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AgruMapper : DatenMapperBasis<Agru>, IAgruMapper
    {
        public bool IstDieArtikelnummerEindeutig(ServerParameter serverParameter, string artikelnummer)
        {
            // True only when the filter finds no row, so checking the number an existing article
            // already has returns false.
            return !HoleAlleFuerFilter(serverParameter, Filterkriterium.FilterkriterienFuer<Agru>(Filtertyp.Und, Operator.Gleich, x => x.agru_anr, artikelnummer)).Any();
        }

        /// <summary>
        /// Der Artikel mit dem nächsthöheren Schlüssel; null, wenn es keinen gibt.
        /// </summary>
        public Agru ErmittleNaechstenArtikelFuer(ServerParameter parameter, int keyAgru)
        {
            // TOP 1 with ascending order gives the smallest key above keyAgru; when there is no
            // row, ExecuteScalar returns null.
            var naechster = Ausfuehrer.ErmittleWertAusStatement(parameter,
                "SELECT TOP 1 agru_key_agru FROM dbo.agru WITH (NOLOCK) WHERE agru_mandant = @mandant AND agru_key_agru > @keyAgru ORDER BY agru_key_agru",
                _Parameter(parameter, keyAgru), CommandType.Text);
            // Both null and DBNull mean there is no next article; otherwise the full article is
            // loaded by that key.
            return naechster == null || naechster == DBNull.Value ? null : LadeEinen(parameter, Convert.ToInt32(naechster, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Zählt die <paramref name="laenge"/> Ziffern ab <paramref name="startindex"/> der Artikelnummer hoch, bis die
        /// Nummer frei ist; null, wenn keine freie Nummer mehr in die Ziffern passt.
        /// </summary>
        public string ErmittleNaechsteFreieArtikelnummer(ServerParameter serverParameter, string artikelnummer, int startindex, int laenge)
        {
            // Parse throws when the slice is not digits or does not fit a long. Example: "AB0099X"
            // with startindex 2 and length 4 gives 99.
            var zaehler = long.Parse(artikelnummer.Substring(startindex, laenge), CultureInfo.InvariantCulture);
            // All used numbers are loaded once and trimmed, so stored values with padding still
            // compare equal to the generated ones.
            var vergeben = new HashSet<string>(ErmittleVerwendeteArtikelnummern(serverParameter).Select(x => x.Trim()));
            // The starting value itself is tried first. The loop stops once the counter needs more
            // digits than laenge: with laenge 4, 9999 is the last candidate before null.
            for (; zaehler.ToString(CultureInfo.InvariantCulture).Length <= laenge; zaehler++)
            {
                // Example: "AB0099X" with 99 already taken tries 100 next, padded to "AB0100X".
                var nummer = artikelnummer.Substring(0, startindex) + zaehler.ToString(CultureInfo.InvariantCulture).PadLeft(laenge, '0') + artikelnummer.Substring(startindex + laenge);
                if (!vergeben.Contains(nummer))
                {
                    return nummer;
                }
            }
            return null;
        }

        public void SetzeLoeschkennzeichenFuer(ServerParameter parameter, int keyAgru)
        {
            // Writing the current time to agru_deldat marks the article as deleted; AktiviereFuer
            // writes null to reactivate it.
            _Setze(parameter, keyAgru, "agru_deldat", DatumsBereitsteller.Jetzt());
        }

        public void AktualisiereEditdat(ServerParameter parameter, int keyAgru)
        {
            _Setze(parameter, keyAgru, "agru_editdat", DatumsBereitsteller.Jetzt());
        }

        public FehlerObjekt AktiviereFuer(ServerParameter serverParameter, int keyAgru)
        {
            _Setze(serverParameter, keyAgru, "agru_deldat", null);
            // The update's row count is not checked; the caller gets the mapper's current
            // messages.
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Die verschiedenen Anfänge (die ersten <paramref name="anzahlStellen"/> Stellen) der Warengruppen der Artikel.
        /// </summary>
        public List<string> ErmittleVerwendeteWarengruppen(ServerParameter serverParameter, int anzahlStellen)
        {
            // @anzahl feeds LEFT. Example: with anzahlStellen 2, the groups "1234" and "1299" both
            // give "12", which DISTINCT keeps once.
            var parameter = _Parameter(serverParameter).Concat(new[] { Ausfuehrer.ErzeugeParameter("@anzahl", anzahlStellen) });
            return HoleTexte(serverParameter, "SELECT DISTINCT LEFT(agru_warengrp, @anzahl) FROM dbo.agru WITH (NOLOCK) WHERE agru_mandant = @mandant", parameter);
        }

        public List<string> ErmittleVerwendeteArtikelnummern(ServerParameter serverParameter)
        {
            // Articles without a number are left out.
            return HoleTexte(serverParameter, "SELECT agru_anr FROM dbo.agru WITH (NOLOCK) WHERE agru_mandant = @mandant AND agru_anr IS NOT NULL", _Parameter(serverParameter));
        }

        private void _Setze(ServerParameter parameter, int keyAgru, string spalte, object wert)
        {
            var sqlParameter = _Parameter(parameter, keyAgru).Concat(new[] { Ausfuehrer.ErzeugeParameter("@wert", wert) }).ToArray();
            // The column name goes into the SQL text because it cannot be a parameter; the callers
            // here pass only fixed column names.
            _Schreibe(parameter, () => Ausfuehrer.FuehreStatementAus(parameter,
                $"UPDATE dbo.agru SET {spalte} = @wert WHERE agru_mandant = @mandant AND agru_key_agru = @keyAgru", sqlParameter, CommandType.Text));
        }

        private IDataParameter[] _Parameter(ServerParameter parameter, int? keyAgru = null)
        {
            var mandant = Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant);
            // @keyAgru is added only when a key is given, so any statement that uses @keyAgru has
            // to pass it.
            return keyAgru == null ? new[] { mandant } : new[] { mandant, Ausfuehrer.ErzeugeParameter("@keyAgru", keyAgru) };
        }
    }
}
