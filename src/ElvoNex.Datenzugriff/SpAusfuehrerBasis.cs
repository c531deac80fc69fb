/*
 * Runs one stored procedure per call. The command is built from the subclass's Prozedur name and
 * argument dictionary, with the client number always sent first as @viMandant. Every row the
 * procedure returns is one error message, collected into a new result object, so an empty result
 * set means no errors.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt "EXEC dbo.&lt;Prozedur&gt; @viMandant, ..." auf dem übergebenen <see cref="IDbZugriff"/> aus, sonst auf
    /// einer eigenen Verbindung, und übernimmt jeden Fehlertext, den die Prozedur zurückgibt, in die Buchungsfehler.
    /// </summary>
    public abstract class SpAusfuehrerBasis<T1, T2> : ISpAusfuehrer<T1, T2>
        where T1 : IBuchungsparameter
        where T2 : class, IBuchungsergebnis, new()
    {
        private readonly AbfragenAusfuehrer _AbfragenAusfuehrer = new AbfragenAusfuehrer();

        protected SpAusfuehrerBasis()
        {
        }

        protected SpAusfuehrerBasis(IDbZugriff dbZugriff)
        {
            _AbfragenAusfuehrer.Initialisiere(dbZugriff);
        }

        protected abstract string Prozedur { get; }

        protected abstract Dictionary<string, object> _ErzeugeArgumente(T1 parameter);

        public T2 Execute(ServerParameter serverParameter, T1 parameter)
        {
            // The arguments are passed by position in the order the keys enumerate, so a subclass
            // must list them in the procedure's parameter order; returning @viMandant again makes
            // Add throw on the duplicate key.
            var argumente = new Dictionary<string, object> { { "@viMandant", serverParameter.Mandant } };
            foreach (var argument in _ErzeugeArgumente(parameter))
            {
                argumente.Add(argument.Key, argument.Value);
            }
            var ergebnis = new T2 { Buchungsfehler = new FehlerObjekt() };
            // With Prozedur "Buche" and arguments @a and @b, the text is "EXEC dbo.Buche
            // @viMandant, @a, @b", and each name is bound to its value.
            using (var reader = _AbfragenAusfuehrer.ErstelleReader(serverParameter,
                "EXEC dbo." + Prozedur + " " + string.Join(", ", argumente.Keys),
                argumente.Select(x => _AbfragenAusfuehrer.ErzeugeParameter(x.Key, x.Value)).ToArray(), CommandType.Text))
            {
                while (reader.Read())
                {
                    // Only the first column is read, and it must be a string.
                    ergebnis.Buchungsfehler.Add(reader.GetString(0));
                }
            }
            return ergebnis;
        }
    }
}
