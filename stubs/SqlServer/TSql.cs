// Stand-in for Microsoft SQL Server: rewrites the T-SQL that the project sends and SQLite lacks, and the schema's
// batch separators (GO), lengths (max), delete triggers that refuse with RAISERROR and ROLLBACK (as BEFORE DELETE ... RAISE(ABORT))
// and temporary tables #name (as SQLite's TEMP tables of the connection). Of the evaluations: the drop of a result
// table if it exists, INSERT without INTO, SET DATEFIRST 1 (WEEKDAY counts from Monday), DATEPART, GETDATE, CONVERT
// to a date or text, LEN (without trailing blanks), '...' + text, and dbo.FRD_Get_Ref_GG (a size range here has no
// reference size range but itself).
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer.StandIn
{
    internal static class TSql
    {
        public static string Umschreiben(string sql)
        {
            sql = Regex.Replace(sql, @"\bdbo\.", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\s*WITH\s*\(\s*(?:NOLOCK|HOLDLOCK)\s*\)", string.Empty, RegexOptions.IgnoreCase);
            sql = Funktion(sql, "LEN", (text, keiner) => $"length(rtrim({text}))");
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^\s*GO\s*$", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"\bCREATE\s+TABLE\s+#", "CREATE TEMP TABLE ", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\b(FROM|INTO|JOIN|UPDATE|DROP\s+TABLE)\s+#", "$1 ", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"CREATE TRIGGER (\w+) ON (\w+) FOR DELETE AS\s+IF EXISTS \(SELECT 1 FROM (\w+) JOIN deleted ON (.*?)\)\s+BEGIN\s+RAISERROR\s*\(\s*('[^']*')[^;]*;\s*ROLLBACK TRANSACTION;\s*END",
                x => $"CREATE TRIGGER {x.Groups[1]} BEFORE DELETE ON {x.Groups[2]} FOR EACH ROW WHEN EXISTS (SELECT 1 FROM {x.Groups[3]} WHERE " +
                     Regex.Replace(x.Groups[4].Value, $@"\b{x.Groups[2]}_", $"OLD.{x.Groups[2]}_") + $") BEGIN SELECT RAISE(ABORT, {x.Groups[5]}); END;",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"\bIF\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+sysobjects\s+WHERE\s+name\s*=\s*'(?:[^']|'')*'\s+AND\s+type\s*=\s*'U'\s*\)\s*BEGIN\s+DROP\s+TABLE\s+(.+?)\s+END\b",
                "DROP TABLE IF EXISTS $1;", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"\s+COLLATE\s+DATABASE_DEFAULT\b", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bSET\s+DATEFIRST\s+1\s+", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"('(?:[^']|'')*')\s*\+", "$1 ||");
            sql = Regex.Replace(sql, @"\bFRD_Get_Ref_GG\s*\(", "(", RegexOptions.IgnoreCase);
            // A third argument, the style, is dropped, and every type but DATE becomes text, while
            // SQL Server formats by the style and converts to the named type.
            sql = Funktion(sql, "CONVERT", (typ, wert) => typ.Equals("DATE", System.StringComparison.OrdinalIgnoreCase) ? $"date({wert})" : $"CAST({wert} AS TEXT)");
            sql = Funktion(sql, "DATEPART", Datumsteil);
            sql = Funktion(sql, "LEFT", (text, anzahl) => $"substr({text}, 1, {anzahl})");
            sql = Funktion(sql, "RIGHT", (text, anzahl) => $"substr({text}, max(length({text}) - ({anzahl}) + 1, 1))");
            // Only a TOP straight after the statement's first SELECT becomes LIMIT. SQL Server
            // also takes TOP in subqueries, which stay unchanged here.
            var top = Regex.Match(sql, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s+(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success)
            {
                sql = top.Groups[1].Value + top.Groups[3].Value + " LIMIT " + top.Groups[2].Value;
            }
            return Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// DATEPART(YEAR|MONTH|DAY|HOUR|WEEKDAY|ISO_WEEK, datum); the ISO week is that of the week's Thursday.
        /// </summary>
        private static string Datumsteil(string teil, string datum)
        {
            switch (teil.ToUpperInvariant())
            {
                case "WEEKDAY":
                    // Always counts from Monday (Monday 1, Sunday 7), whatever DATEFIRST says; SQL
                    // Server follows DATEFIRST.
                    return $"((CAST(strftime('%w', {datum}) AS INTEGER) + 6) % 7 + 1)";
                case "ISO_WEEK":
                    return $"((CAST(strftime('%j', date({datum}, '-3 days', 'weekday 4')) AS INTEGER) - 1) / 7 + 1)";
            }
            var format = new System.Collections.Generic.Dictionary<string, string> { { "YEAR", "%Y" }, { "MONTH", "%m" }, { "DAY", "%d" }, { "HOUR", "%H" } };
            return $"CAST(strftime('{format[teil.ToUpperInvariant()]}', {datum}) AS INTEGER)";
        }

        /// <summary>
        /// Replaces each call NAME(a, b) or NAME(a) (not NAME JOIN) with the SQLite expression for its arguments.
        /// </summary>
        private static string Funktion(string sql, string name, System.Func<string, string, string> ersatz)
        {
            var aufruf = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
            for (var treffer = aufruf.Match(sql); treffer.Success; treffer = aufruf.Match(sql))
            {
                var argumente = new StringBuilder();
                var teile = new System.Collections.Generic.List<string>();
                var tiefe = 0;
                var i = treffer.Index + treffer.Length;
                for (; i < sql.Length && (tiefe > 0 || sql[i] != ')'); i++)
                {
                    tiefe += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
                    if (tiefe == 0 && sql[i] == ',')
                    {
                        teile.Add(argumente.ToString().Trim());
                        argumente.Clear();
                        continue;
                    }
                    argumente.Append(sql[i]);
                }
                teile.Add(argumente.ToString().Trim());
                sql = sql.Substring(0, treffer.Index) + ersatz(teile[0], teile.Count > 1 ? teile[1] : null) + sql.Substring(i + 1);
            }
            return sql;
        }
    }
}
