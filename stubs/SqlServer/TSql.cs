// Stand-in for Microsoft SQL Server: rewrites the T-SQL that the project sends and SQLite lacks.
using System.Text.RegularExpressions;

namespace SqlServer.StandIn
{
    internal static class TSql
    {
        public static string Umschreiben(string sql)
        {
            sql = Regex.Replace(sql, @"\bdbo\.", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\s*WITH\s*\(\s*NOLOCK\s*\)", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
        }
    }
}
