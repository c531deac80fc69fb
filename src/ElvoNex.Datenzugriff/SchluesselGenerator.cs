/*
 * Hands out consecutive integer keys per mandant and key name from dbo.schluessel. It increments a
 * counter row, inserts the row with 1 when it is missing, and reads the new value back. All three
 * statements run through one AbfragenAusfuehrer. That executor works either on an access the
 * caller supplied through Initialisiere or, when it has none, on a DbZugriff the generator opens
 * and confirms itself.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Zählt in der Tabelle dbo.schluessel je Mandant und Schlüsselname den zuletzt vergebenen Schlüssel hoch,
    /// in der Transaktion des Aufrufers, wenn er mit einem <see cref="IDbZugriff"/> initialisiert wurde, sonst in einer eigenen,
    /// in der gleichzeitige Aufrufer nacheinander zählen.
    /// </summary>
    public class SchluesselGenerator : ISchluesselGenerator, ISchluesselGeneratorBasis
    {
        private readonly string _Schluesselname;
        private readonly AbfragenAusfuehrer _Ausfuehrer = new AbfragenAusfuehrer();

        /// <summary>
        /// Leaves the stored name unset, so callers give the name through the overload that takes
        /// one per call.
        /// </summary>
        public SchluesselGenerator()
        {
        }

        public SchluesselGenerator(string schluesselname)
        {
            _Schluesselname = schluesselname;
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _Ausfuehrer.Initialisiere(dbZugriff);
        }

        public void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff)
        {
            Initialisiere(dbZugriff);
        }

        public int HoleSchluesselFuer(ServerParameter parameter)
        {
            return HoleSchluesselFuer(parameter, _Schluesselname);
        }

        public int HoleSchluesselFuer(ServerParameter parameter, string schluesselname)
        {
            // Without a caller's access, opens one of its own that the using block disposes, and
            // points the executor at it before any statement runs.
            using (var eigenerZugriff = _Ausfuehrer.ArbeitetAufZugriff ? null : new DbZugriff(true))
            {
                if (eigenerZugriff != null)
                {
                    _Ausfuehrer.Initialisiere(eigenerZugriff);
                }
                const string bedingung = " WHERE schluessel_mandant = @mandant AND schluessel_name = @name";
                // The UPDATE returns the number of changed rows, and 0 means no counter exists
                // yet, so one is inserted with 1. Example: a stored 41 becomes 42 and the SELECT
                // returns 42, while a first call yields 1.
                if (_Ausfuehrer.FuehreStatementAus(parameter, "UPDATE dbo.schluessel WITH (HOLDLOCK) SET schluessel_wert = schluessel_wert + 1" + bedingung, _Parameter(parameter, schluesselname), CommandType.Text) == 0)
                {
                    _Ausfuehrer.FuehreStatementAus(parameter, "INSERT INTO dbo.schluessel (schluessel_mandant, schluessel_name, schluessel_wert) VALUES (@mandant, @name, 1)", _Parameter(parameter, schluesselname), CommandType.Text);
                }
                var schluessel = Convert.ToInt32(_Ausfuehrer.ErmittleWertAusStatement(parameter, "SELECT schluessel_wert FROM dbo.schluessel" + bedingung, _Parameter(parameter, schluesselname), CommandType.Text));
                // Only an access opened here is confirmed; a caller's transaction stays open for
                // the caller, and an exception before this line leaves the using block
                // unconfirmed.
                eigenerZugriff?.BestaetigeTransaktion();
                return schluessel;
            }
        }

        private IDataParameter[] _Parameter(ServerParameter parameter, string schluesselname)
        {
            return new[] { _Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant), _Ausfuehrer.ErzeugeParameter("@name", schluesselname) };
        }
    }
}
