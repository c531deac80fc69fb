using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der gemeinsame Datenzugriff aller Tabellen: Tabelle dbo.&lt;Elementname&gt; (oder die des <see cref="TableAttribute"/>),
    /// Spalten sind die Eigenschaften &lt;tabelle&gt;_... und die mit <see cref="ColumnAttribute"/>, Schlüssel die mit
    /// <see cref="KeyAttribute"/>; hat die Tabelle eine Spalte &lt;tabelle&gt;_mandant, gilt jede Abfrage nur für den
    /// Mandanten der Serverparameter. Ein Mapper kann statt der Tabelle eine eigene <see cref="Abfrage"/> nennen.
    /// </summary>
    public abstract class DatenMapperBasis<T> : IDatenMapper<T> where T : class, IAbbildung, new()
    {
        /// <summary>
        /// Without TableAttribute, the lowercase type name is used, e.g. Bank gives dbo.bank. The
        /// value is computed once per T.
        /// </summary>
        protected static readonly string Tabelle = typeof(T).GetCustomAttribute<TableAttribute>()?.Name ?? typeof(T).Name.ToLowerInvariant();

        /// <summary>
        /// Keys are column names compared without case. Two properties mapping to the same name
        /// make ToDictionary throw during type initialisation.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _Lesbar = typeof(T).GetProperties()
            .Where(x => x.CanWrite && x.Name != nameof(IAbbildung.Status) && _IstEinfach(x.PropertyType))
            .ToDictionary(_Spaltenname, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// For example, bank_nummer for table bank. Other readable properties are filled only by a
        /// mapper's own Abfrage.
        /// </summary>
        private static readonly PropertyInfo[] _Spalten = _Lesbar.Values
            .Where(x => x.IsDefined(typeof(ColumnAttribute)) || x.Name.StartsWith(Tabelle + "_", StringComparison.OrdinalIgnoreCase)).ToArray();

        /// <summary>
        /// LadeEinen compares only the first of these keys.
        /// </summary>
        protected static readonly PropertyInfo[] Schluessel = _Spalten.Where(x => x.IsDefined(typeof(KeyAttribute))).ToArray();

        /// <summary>
        /// Null when the table has no &lt;tabelle&gt;_mandant column; queries on the table then do
        /// not filter by tenant.
        /// </summary>
        private static readonly PropertyInfo _Mandant = _Spalten
            .FirstOrDefault(x => _Spaltenname(x).Equals(Tabelle + "_mandant", StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Die Mandantenspalte einer eigenen <see cref="Abfrage"/>: die erste Spalte ..._mandant.
        /// </summary>
        private static readonly string _MandantDerAbfrage = _Lesbar.Keys.FirstOrDefault(x => x.EndsWith("_mandant", StringComparison.OrdinalIgnoreCase));

        protected readonly AbfragenAusfuehrer Ausfuehrer = new AbfragenAusfuehrer();

        /// <summary>
        /// Ein eigenes SELECT ... FROM ... JOIN ..., über dem gelesen wird wie über der Tabelle; null liest die Tabelle.
        /// </summary>
        protected virtual string Abfrage
        {
            get { return null; }
        }

        /// <summary>
        /// Ob jede Zeile nur einmal gelesen wird (SELECT DISTINCT), auch wenn eine Verknüpfung sie vervielfacht.
        /// </summary>
        protected virtual bool JedeZeileEinmal
        {
            get { return false; }
        }

        /// <summary>
        /// Die Spalten, die gelesen werden: die der Tabelle oder alle der eigenen <see cref="Abfrage"/>.
        /// </summary>
        private IEnumerable<PropertyInfo> _GeleseneSpalten
        {
            get { return Abfrage == null ? _Spalten : _Lesbar.Values.AsEnumerable(); }
        }

        public FehlerObjekt AktuelleFehlermeldungen { get; protected set; }

        public virtual void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            Ausfuehrer.Initialisiere(dbZugriff);
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        public virtual ObservableCollection<T> HoleAlle(ServerParameter parameter)
        {
            return HoleAlleFuerFilter(parameter, null);
        }

        public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien, string.Empty);
        }

        /// <summary>
        /// Liest die Elemente, die mit der angehängten Verknüpfung (JOIN ...) den Filter erfüllen.
        /// </summary>
        protected ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string verknuepfung)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien, verknuepfung, 0);
        }

        /// <summary>
        /// Liest die ersten <paramref name="anzahl"/> Elemente (alle bei 0), die mit der angehängten Verknüpfung den Filter erfüllen;
        /// die <paramref name="werte"/> der Verknüpfung stehen in ihr als @p0, @p1, ...
        /// </summary>
        protected ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string verknuepfung, int anzahl, params object[] werte)
        {
            var sqlParameter = new List<IDataParameter>();
            foreach (var wert in werte)
            {
                // The caller's values are named first, so they get @p0, @p1, … as the join text
                // expects; the tenant and filter parameters follow them.
                _Parameter(sqlParameter, wert);
            }
            // For example, "DISTINCT TOP 20 "; T-SQL requires DISTINCT before TOP.
            var top = (JedeZeileEinmal ? "DISTINCT " : string.Empty) + (anzahl > 0 ? "TOP " + anzahl.ToString(CultureInfo.InvariantCulture) + " " : string.Empty);
            var sql = Abfrage == null
                ? $"SELECT {top}{string.Join(", ", _Spalten.Select(_Spaltenname))} FROM dbo.{Tabelle} WITH (NOLOCK){verknuepfung}"
                : $"SELECT {top}{(JedeZeileEinmal ? "abfrage." : string.Empty)}* FROM ({Abfrage}) AS abfrage{verknuepfung}";
            sql += _Where(parameter, filterkriterien, sqlParameter, Abfrage != null);
            return Ausfuehrer.Fuehre(parameter, sql, sqlParameter, CommandType.Text, befehl =>
            {
                var liste = new ObservableCollection<T>();
                using (var reader = befehl.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(Zeilenleser.Lies<T>(reader, _Lesbar));
                    }
                }
                return liste;
            });
        }

        /// <summary>
        /// Die ersten Elemente, deren Textspalten den Suchtext enthalten.
        /// </summary>
        public virtual ObservableCollection<T> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            // Every string column is searched with "%text%". A % or _ in the search text also acts
            // as a wildcard.
            var texte = _GeleseneSpalten.Where(x => x.PropertyType == typeof(string))
                .Select(x => Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, _Spaltenname(x), "%" + suchText + "%")).ToList();
            return HoleErsteFuerEinesDer(parameter, texte, maximaleAnzahlTreffer);
        }

        /// <summary>
        /// Die ersten <paramref name="anzahl"/> Elemente, die eines der (mit Oder verknüpften) Kriterien erfüllen; alle, wenn es keines gibt.
        /// </summary>
        protected ObservableCollection<T> HoleErsteFuerEinesDer(ServerParameter parameter, List<Filterkriterium> kriterien, int anzahl)
        {
            // The Oder criteria form one group in the filter. An empty list passes null, so
            // everything is read, up to anzahl.
            var filter = new List<Filterkriterium> { new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = kriterien } };
            return HoleAlleFuerFilter(parameter, kriterien.Any() ? filter : null, string.Empty, anzahl);
        }

        /// <summary>
        /// Die Elemente, die den Filter einer Auswahl erfüllen.
        /// </summary>
        public virtual ObservableCollection<T> HoleSuchergebnis(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Schreibt die Elemente, die den Filter erfüllen, in die CSV-Datei (Trenner ";", Kopfzeile mit den Spaltennamen).
        /// </summary>
        public virtual void ErmittelUndSchreibeDaten(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string datei)
        {
            // Without a file name, nothing is queried or written.
            if (string.IsNullOrEmpty(datei))
            {
                return;
            }
            var spalten = _GeleseneSpalten.ToList();
            var zeilen = new List<string> { string.Join(";", spalten.Select(_Spaltenname)) };
            // Values use invariant culture, e.g. 1.5 rather than 1,5.
            zeilen.AddRange(HoleAlleFuerFilter(parameter, filterkriterien).Select(element => string.Join(";", spalten.Select(x => _AlsCsv(x.GetValue(element))))));
            var ordner = Path.GetDirectoryName(Path.GetFullPath(datei));
            Directory.CreateDirectory(ordner);
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            File.WriteAllLines(datei, zeilen, Encoding.UTF8);
        }

        public virtual void Speichere(ServerParameter parameter, T element)
        {
            SpeichereListe(parameter, new List<T> { element });
        }

        public virtual void SpeichereListe(ServerParameter parameter, IList<T> liste)
        {
            // A failing statement stops the loop, so the remaining elements are not written; the
            // error lands in AktuelleFehlermeldungen.
            _Schreibe(parameter, () =>
            {
                foreach (var element in liste)
                {
                    var sqlParameter = new List<IDataParameter>();
                    var sql = _Schreibstatement(parameter, element, sqlParameter);
                    if (sql != null)
                    {
                        Ausfuehrer.Fuehre(parameter, sql, sqlParameter, CommandType.Text, befehl => befehl.ExecuteNonQuery());
                    }
                }
            });
        }

        public virtual void Loesche(ServerParameter parameter, T element)
        {
            // Goes through the same path as Speichere; the caller's element keeps the status
            // Geloescht.
            element.Status = ElementStatus.Geloescht;
            Speichere(parameter, element);
        }

        public virtual void LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            _Schreibe(parameter, () =>
            {
                var sqlParameter = new List<IDataParameter>();
                // Only the tenant's rows are deleted. With no filter and no tenant column, the
                // whole table is emptied.
                Ausfuehrer.Fuehre(parameter, $"DELETE FROM dbo.{Tabelle}{_Where(parameter, filterkriterien, sqlParameter)}", sqlParameter, CommandType.Text, befehl => befehl.ExecuteNonQuery());
            });
        }

        public virtual T LadeEinen(ServerParameter parameter, int schluessel)
        {
            // Requires at least one KeyAttribute property. Returns null when no row matches.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, _Spaltenname(Schluessel[0]), schluessel)).FirstOrDefault();
        }

        /// <summary>
        /// Die Spalte des Kennzeichens, das <see cref="HoleNeuesKennzeichen"/> vergibt: &lt;tabelle&gt;_&lt;tabelle&gt;.
        /// </summary>
        protected virtual string Kennzeichenspalte
        {
            // For example, table bank gives bank_bank.
            get { return Tabelle + "_" + Tabelle; }
        }

        /// <summary>
        /// Das nächste freie Kennzeichen der <see cref="Kennzeichenspalte"/> beim Mandanten: der höchste Zahlenwert + 1.
        /// </summary>
        public virtual string HoleNeuesKennzeichen(ServerParameter parameter)
        {
            // A highest value of 41 gives "42"; with no rows, the result is "1".
            return (HoleHoechstenWert(parameter, Kennzeichenspalte) + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Der höchste Zahlenwert der Spalte beim Mandanten unter den Zeilen, die den Filter erfüllen (0, wenn es keinen gibt);
        /// Texte, die keine Zahl sind, zählen nicht.
        /// </summary>
        protected long HoleHoechstenWert(ServerParameter parameter, string spalte, IList<Filterkriterium> filterkriterien = null)
        {
            var sqlParameter = new List<IDataParameter>();
            var werte = HoleTexte(parameter, $"SELECT {spalte} FROM dbo.{Tabelle}{_Where(parameter, filterkriterien, sqlParameter)}", sqlParameter);
            // Non-numeric texts count as 0. The appended 0 keeps Max from throwing on no rows; "7"
            // and "A3" give 7.
            return werte.Select(x => long.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out var wert) ? wert : 0).Concat(new long[] { 0 }).Max();
        }

        /// <summary>
        /// Die Werte der ersten Spalte, die das Statement liest, als Text.
        /// </summary>
        protected List<string> HoleTexte(ServerParameter parameter, string sql, IEnumerable<IDataParameter> sqlParameter)
        {
            return Ausfuehrer.Fuehre(parameter, sql, sqlParameter, CommandType.Text, befehl =>
            {
                var texte = new List<string>();
                using (var reader = befehl.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL becomes an empty text and so counts as 0 in HoleHoechstenWert.
                        texte.Add(Convert.ToString(reader[0], CultureInfo.InvariantCulture));
                    }
                }
                return texte;
            });
        }

        /// <summary>
        /// Führt eine schreibende Operation aus; ein Datenbankfehler wird geloggt und steht danach in den
        /// <see cref="AktuelleFehlermeldungen"/>, auf dem Zugriff eines Aufrufers bis zu dessen Ende mit denen der vorigen.
        /// </summary>
        protected void _Schreibe(ServerParameter parameter, Action schreiben)
        {
            if (AktuelleFehlermeldungen == null || !Ausfuehrer.ArbeitetAufZugriff)
            {
                AktuelleFehlermeldungen = new FehlerObjekt();
            }
            try
            {
                schreiben();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // The exception is not rethrown; callers must inspect AktuelleFehlermeldungen.
                AktuelleFehlermeldungen.Add(ex.Message, null, FehlerNummer.DatenbankFehler);
            }
        }

        /// <summary>
        /// Das INSERT, DELETE oder UPDATE des Elements; null, wenn es nichts zu ändern gibt (alle Spalten sind Schlüssel).
        /// </summary>
        private string _Schreibstatement(ServerParameter parameter, T element, List<IDataParameter> sqlParameter)
        {
            switch (element.Status)
            {
                case ElementStatus.Neu:
                    // INSERT always writes the tenant of the parameters, whatever the element
                    // holds.
                    var werte = _Spalten.Select(x => _Parameter(sqlParameter, x == _Mandant ? parameter.Mandant : x.GetValue(element))).ToList();
                    return $"INSERT INTO dbo.{Tabelle} ({string.Join(", ", _Spalten.Select(_Spaltenname))}) VALUES ({string.Join(", ", werte)})";
                case ElementStatus.Geloescht:
                    return $"DELETE FROM dbo.{Tabelle}{_WhereSchluessel(parameter, element, sqlParameter)}";
                default:
                    // Keys and the tenant are never assigned; they only appear in the WHERE
                    // clause.
                    var zuweisungen = _Spalten.Where(x => x != _Mandant && !Schluessel.Contains(x))
                        .Select(x => _Spaltenname(x) + " = " + _Parameter(sqlParameter, x.GetValue(element))).ToList();
                    return zuweisungen.Any() ? $"UPDATE dbo.{Tabelle} SET {string.Join(", ", zuweisungen)}{_WhereSchluessel(parameter, element, sqlParameter)}" : null;
            }
        }

        private string _WhereSchluessel(ServerParameter parameter, T element, List<IDataParameter> sqlParameter)
        {
            // The tenant condition is added as well, so a row of another tenant with the same key
            // is never touched.
            return _Where(parameter, Schluessel.Select(x => Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, _Spaltenname(x), x.GetValue(element))).ToList(), sqlParameter);
        }

        private string _Where(ServerParameter parameter, IList<Filterkriterium> filterkriterien, List<IDataParameter> sqlParameter, bool ueberAbfrage = false)
        {
            var bedingungen = new List<string>();
            // The first _mandant column of an own Abfrage counts only when reading over it;
            // writes, deletes and HoleHoechstenWert use the table's column.
            var mandant = _Mandant != null ? _Spaltenname(_Mandant) : ueberAbfrage ? _MandantDerAbfrage : null;
            if (mandant != null)
            {
                bedingungen.Add(mandant + " = " + _Parameter(sqlParameter, parameter.Mandant));
            }
            if (filterkriterien != null && filterkriterien.Any())
            {
                // Receives the count of parameters already named, e.g. with the tenant at @p0, so
                // filter names do not collide.
                var filterWandler = new FilterWandler(sqlParameter.Count);
                filterWandler.Wandle(filterkriterien);
                sqlParameter.AddRange(filterWandler.Parameterliste.Select(x => Ausfuehrer.ErzeugeParameter(x.Key, x.Value)));
                bedingungen.Add("(" + filterWandler.WhereStatement + ")");
            }
            return bedingungen.Any() ? " WHERE " + string.Join(" AND ", bedingungen) : string.Empty;
        }

        private string _Parameter(List<IDataParameter> sqlParameter, object wert)
        {
            // Names follow the list position, so every parameter must be added in order, e.g. the
            // third one is @p2.
            var name = "@p" + sqlParameter.Count.ToString(CultureInfo.InvariantCulture);
            sqlParameter.Add(Ausfuehrer.ErzeugeParameter(name, wert));
            return name;
        }

        private static string _Spaltenname(PropertyInfo eigenschaft)
        {
            return eigenschaft.GetCustomAttribute<ColumnAttribute>()?.Name ?? eigenschaft.Name;
        }

        private static bool _IstEinfach(Type typ)
        {
            typ = Nullable.GetUnderlyingType(typ) ?? typ;
            // Nullable types are unwrapped, so int? counts as simple; byte[] is accepted as well.
            return typ.IsPrimitive || typ.IsEnum || typ == typeof(string) || typ == typeof(decimal) || typ == typeof(DateTime) || typ == typeof(byte[]);
        }

        private static string _AlsCsv(object wert)
        {
            var text = Convert.ToString(wert, CultureInfo.InvariantCulture) ?? string.Empty;
            // Quotes a field containing ;, ", CR or LF and doubles quotes, e.g. a"b becomes
            // "a""b". Null becomes an empty field.
            return text.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
