using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der gemeinsame Datenzugriff aller Tabellen: Tabelle dbo.&lt;Elementname&gt;, Spalten sind die
    /// Eigenschaften &lt;tabelle&gt;_..., Schlüssel die mit <see cref="KeyAttribute"/>; hat die Tabelle
    /// eine Spalte &lt;tabelle&gt;_mandant, gilt jede Abfrage nur für den Mandanten der Serverparameter.
    /// </summary>
    public abstract class DatenMapperBasis<T> : IDatenMapper<T> where T : class, IAbbildung, new()
    {
        protected static readonly string Tabelle = typeof(T).Name.ToLowerInvariant();

        private static readonly PropertyInfo[] _Spalten = typeof(T).GetProperties()
            .Where(x => x.Name.StartsWith(Tabelle + "_", StringComparison.OrdinalIgnoreCase)).ToArray();

        protected static readonly PropertyInfo[] Schluessel = _Spalten.Where(x => x.IsDefined(typeof(KeyAttribute))).ToArray();

        private static readonly PropertyInfo _Mandant = _Spalten
            .FirstOrDefault(x => x.Name.Equals(Tabelle + "_mandant", StringComparison.OrdinalIgnoreCase));

        protected readonly AbfragenAusfuehrer Ausfuehrer = new AbfragenAusfuehrer();

        public FehlerObjekt AktuelleFehlermeldungen { get; protected set; }

        public virtual void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            Ausfuehrer.Initialisiere(dbZugriff);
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
            var sqlParameter = new List<IDataParameter>();
            var sql = $"SELECT {string.Join(", ", _Spalten.Select(x => x.Name))} FROM dbo.{Tabelle} WITH (NOLOCK){verknuepfung}{_Where(parameter, filterkriterien, sqlParameter)}";
            return Ausfuehrer.Fuehre(parameter, sql, sqlParameter, CommandType.Text, befehl =>
            {
                var liste = new ObservableCollection<T>();
                using (var reader = befehl.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(_Lies(reader));
                    }
                }
                return liste;
            });
        }

        public virtual void Speichere(ServerParameter parameter, T element)
        {
            SpeichereListe(parameter, new List<T> { element });
        }

        public virtual void SpeichereListe(ServerParameter parameter, IList<T> liste)
        {
            _Schreibe(parameter, () =>
            {
                foreach (var element in liste)
                {
                    var sqlParameter = new List<IDataParameter>();
                    Ausfuehrer.Fuehre(parameter, _Schreibstatement(parameter, element, sqlParameter), sqlParameter, CommandType.Text, befehl => befehl.ExecuteNonQuery());
                }
            });
        }

        public virtual void Loesche(ServerParameter parameter, T element)
        {
            element.Status = ElementStatus.Geloescht;
            Speichere(parameter, element);
        }

        public virtual void LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            _Schreibe(parameter, () =>
            {
                var sqlParameter = new List<IDataParameter>();
                Ausfuehrer.Fuehre(parameter, $"DELETE FROM dbo.{Tabelle}{_Where(parameter, filterkriterien, sqlParameter)}", sqlParameter, CommandType.Text, befehl => befehl.ExecuteNonQuery());
            });
        }

        public virtual T LadeEinen(ServerParameter parameter, int schluessel)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, Schluessel[0].Name, schluessel)).FirstOrDefault();
        }

        /// <summary>
        /// Der nächste freie Wert des (ersten) Schlüssels beim Mandanten.
        /// </summary>
        public virtual int HoleNeuesKennzeichen(ServerParameter parameter)
        {
            var sqlParameter = new List<IDataParameter>();
            var sql = $"SELECT ISNULL(MAX({Schluessel[0].Name}), 0) + 1 FROM dbo.{Tabelle}{_Where(parameter, null, sqlParameter)}";
            return Convert.ToInt32(Ausfuehrer.Fuehre(parameter, sql, sqlParameter, CommandType.Text, befehl => befehl.ExecuteScalar()));
        }

        /// <summary>
        /// Führt eine schreibende Operation aus; ein Datenbankfehler wird geloggt und steht danach in den
        /// <see cref="AktuelleFehlermeldungen"/>.
        /// </summary>
        private void _Schreibe(ServerParameter parameter, Action schreiben)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                schreiben();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                AktuelleFehlermeldungen.Add(ex.Message, null, FehlerNummer.DatenbankFehler);
            }
        }

        private string _Schreibstatement(ServerParameter parameter, T element, List<IDataParameter> sqlParameter)
        {
            switch (element.Status)
            {
                case ElementStatus.Neu:
                    var werte = _Spalten.Select(x => _Parameter(sqlParameter, x == _Mandant ? parameter.Mandant : x.GetValue(element))).ToList();
                    return $"INSERT INTO dbo.{Tabelle} ({string.Join(", ", _Spalten.Select(x => x.Name))}) VALUES ({string.Join(", ", werte)})";
                case ElementStatus.Geloescht:
                    return $"DELETE FROM dbo.{Tabelle}{_WhereSchluessel(parameter, element, sqlParameter)}";
                default:
                    var zuweisungen = _Spalten.Where(x => x != _Mandant && !Schluessel.Contains(x))
                        .Select(x => x.Name + " = " + _Parameter(sqlParameter, x.GetValue(element))).ToList();
                    return $"UPDATE dbo.{Tabelle} SET {string.Join(", ", zuweisungen)}{_WhereSchluessel(parameter, element, sqlParameter)}";
            }
        }

        private string _WhereSchluessel(ServerParameter parameter, T element, List<IDataParameter> sqlParameter)
        {
            return _Where(parameter, Schluessel.Select(x => Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, x.Name, x.GetValue(element))).ToList(), sqlParameter);
        }

        private string _Where(ServerParameter parameter, IList<Filterkriterium> filterkriterien, List<IDataParameter> sqlParameter)
        {
            var bedingungen = new List<string>();
            if (_Mandant != null)
            {
                bedingungen.Add(_Mandant.Name + " = " + _Parameter(sqlParameter, parameter.Mandant));
            }
            if (filterkriterien != null && filterkriterien.Any())
            {
                bedingungen.Add("(" + _Bedingung(filterkriterien, sqlParameter) + ")");
            }
            return bedingungen.Any() ? " WHERE " + string.Join(" AND ", bedingungen) : string.Empty;
        }

        private string _Bedingung(IEnumerable<Filterkriterium> filterkriterien, List<IDataParameter> sqlParameter)
        {
            var sql = new StringBuilder();
            foreach (var kriterium in filterkriterien)
            {
                if (sql.Length > 0)
                {
                    sql.Append(kriterium.Filtertyp == Filtertyp.Oder || kriterium.Filtertyp == Filtertyp.OderInKlammer ? " OR " : " AND ");
                }
                if (kriterium.FilterListe != null)
                {
                    sql.Append("(").Append(_Bedingung(kriterium.FilterListe, sqlParameter)).Append(")");
                    continue;
                }
                sql.Append(kriterium.Tabellenfeld).Append(' ').Append(kriterium.Operator);
                if (kriterium.Operator == Operator.SelectIn)
                {
                    var werte = kriterium.Wert as string != null
                        ? ((string)kriterium.Wert).Split(',').Select(x => (object)x.Trim())
                        : ((IEnumerable)kriterium.Wert).Cast<object>();
                    sql.Append(" (").Append(string.Join(", ", werte.Select(x => _Parameter(sqlParameter, x)))).Append(")");
                }
                else if (kriterium.Operator != Operator.IstNull && kriterium.Operator != Operator.IstNichtNull)
                {
                    sql.Append(' ').Append(_Parameter(sqlParameter, kriterium.Wert));
                }
            }
            return sql.ToString();
        }

        private string _Parameter(List<IDataParameter> sqlParameter, object wert)
        {
            var name = "@p" + sqlParameter.Count.ToString(CultureInfo.InvariantCulture);
            sqlParameter.Add(Ausfuehrer.ErzeugeParameter(name, wert));
            return name;
        }

        private static T _Lies(IDataRecord reader)
        {
            var element = new T();
            foreach (var spalte in _Spalten)
            {
                var wert = reader[spalte.Name];
                if (wert == DBNull.Value)
                {
                    continue;
                }
                var typ = Nullable.GetUnderlyingType(spalte.PropertyType) ?? spalte.PropertyType;
                spalte.SetValue(element, typ.IsEnum ? Enum.ToObject(typ, wert) : Convert.ChangeType(wert, typ, CultureInfo.InvariantCulture));
            }
            return element;
        }
    }
}
