/*
 * Reads report rows by running caller-supplied SQL text. Each result row becomes a T by matching
 * column names to writable properties. The row then goes to the IAuswertungsdatenBerechner, which
 * fills its computed figures before the row joins the result list. The two setters only store the
 * filter criteria and list definitions for derived mappers. The constructor fixes the calculation
 * mode for each instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest je Zeile des Selects ein <typeparamref name="T"/>, dessen Eigenschaften nach dem Spaltennamen gefüllt werden,
    /// und lässt den <see cref="IAuswertungsdatenBerechner"/> dessen Kennzahlen setzen (Vorgang AuswertungsParameter).
    /// </summary>
    public abstract class AuswertungsMapperBasis<T> : IAuswertungsMapper<T> where T : Auswertungsdaten, new()
    {
        /// <summary>
        /// The dictionary is built once for each closed type T, and its case-insensitive lookup
        /// lets a column named AGRU_ANR fill agru_anr. Two writable properties that differ only in
        /// case would make ToDictionary throw the first time the type is used.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _Eigenschaften = typeof(T).GetProperties()
            .Where(x => x.CanWrite).ToDictionary(x => x.Name, StringComparer.OrdinalIgnoreCase);

        private readonly IAuswertungsdatenBerechner _AuswertungsdatenBerechner;
        private readonly int _BerechnungsArtDerKennzahlen;

        protected AuswertungsMapperBasis(ReduzierungsBerechnung reduzierungsberechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, int berechnungsArtDerKennzahlen)
        {
            Reduzierungsberechnung = reduzierungsberechnung;
            _AuswertungsdatenBerechner = auswertungsdatenBerechner;
            _BerechnungsArtDerKennzahlen = berechnungsArtDerKennzahlen;
        }

        protected ReduzierungsBerechnung Reduzierungsberechnung { get; }

        protected IList<Filterkriterium> Filterkriterien { get; private set; }

        protected BLDefinitionen ListenDefinitionen { get; private set; }

        public void SetzeFilter(IList<Filterkriterium> filterkriterien)
        {
            Filterkriterien = filterkriterien;
        }

        public void SetzeArtikelListenDefinition(BLDefinitionen listenDefinitionen)
        {
            ListenDefinitionen = listenDefinitionen;
        }

        public IList<T> ErmittleAuswertungsdaten(ServerParameter serverParameter, string selectStatement, Dictionary<string, object> selectStatementParameter, IList<Auswertungsgruppierungsebene> gruppierungsebenen, List<int> referenzen)
        {
            var zeilen = new List<T>();
            // The using block disposes the reader even if reading or calculating throws, and the
            // SQL runs as plain text with the given parameters.
            using (var reader = new AbfragenAusfuehrer().ErstelleReader(serverParameter, selectStatement, selectStatementParameter, CommandType.Text))
            {
                while (reader.Read())
                {
                    var zeile = Zeilenleser.Lies<T>(reader, _Eigenschaften);
                    // Computed values are set for each row right after it is read, using the
                    // AuswertungsParameter step and the calculation mode from the constructor.
                    _AuswertungsdatenBerechner.SetzeBerechneteWerteIn(zeile, AuswertungsvorgangTyp.AuswertungsParameter, _BerechnungsArtDerKennzahlen);
                    zeilen.Add(zeile);
                }
            }
            return zeilen;
        }
    }
}
