/*
 * Deletes one customer by running one of two stored-procedure statements as text, and reports
 * whether the database answered with true. A boolean option read through IOptiService picks the
 * encrypted or the unencrypted statement. Both statements take the same three named parameters, so
 * one parameter array built by _ParameterFuerLoeschen serves either branch. Any exception is
 * logged under the caller's user id and then rethrown.
 */
using System;
using System.Data;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AusfuehrerKundeLoeschen : IAusfuehrerKundeLoeschen
    {
        /// <summary>
        /// Statement used when the option is false. Its placeholders match those of the encrypted
        /// variant below one for one.
        /// </summary>
        protected const string _SpLoescheKund = "EXEC dbo.SWR_Loesche_Kund_unverschluesselt @viMandant, @viKeyKund, @viEditor";
        protected const string _SpLoescheKundVerschluesselt = "EXEC dbo.SWR_Loesche_Kund @viMandant, @viKeyKund, @viEditor";
        private readonly IAbfragenAusfuehrer _AbfragenAusfuehrer;
        private readonly IOptiService _OptiService;

        /// <summary>
        /// The default constructor gets the query executor from DatenMapperFabrikBackendBasis and
        /// creates a new OptiImplementation. The other constructor takes both from the caller.
        /// </summary>
        public AusfuehrerKundeLoeschen()
            : this(DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>(), new OptiImplementation())
        { }

        public AusfuehrerKundeLoeschen(IAbfragenAusfuehrer abfragenAusfuehrer, IOptiService optiService)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
            _OptiService = optiService;
        }

        /// <summary>
        /// Die Methode erzeugt die SQL-Parameter und springt je nach Verschluesselungseinstellung die
        /// passende SP aus dem Datenzugriff an.
        /// </summary>
        /// <param name="serverParameter">Die ServerParameter</param>
        /// <param name="keyKund">Der Schluessel des Kunden</param>
        /// <returns>Ob der Kunde geloescht wurde</returns>
        public bool KundeGeloescht(ServerParameter serverParameter, int keyKund)
        {
            try
            {
                // The option is read on each call, before the statement is chosen.
                var verschlüsselt = _OptiService.HoleBoolWert(serverParameter, OptiZahl.SpKryDBenc);
                IDataParameter[] parameter = _ParameterFuerLoeschen(serverParameter, keyKund);
                object ergebnis;

                if (verschlüsselt)
                    ergebnis = _AbfragenAusfuehrer.ErmittleWertAusStatement(serverParameter, _SpLoescheKundVerschluesselt, parameter, CommandType.Text);
                else
                    ergebnis = _AbfragenAusfuehrer.ErmittleWertAusStatement(serverParameter, _SpLoescheKund, parameter, CommandType.Text);

                // The pattern check returns false for null, DBNull or any non-bool scalar. For
                // example, an int 1 gives false, so only a boxed true counts as deleted.
                return ergebnis is bool && (bool)ergebnis;
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace. A false result therefore means
                // the statement ran but did not return true.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                throw;
            }
        }

        private IDataParameter[] _ParameterFuerLoeschen(ServerParameter serverParameter, int keyKund)
        {
            return new[]
                       {
                           _AbfragenAusfuehrer.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _AbfragenAusfuehrer.ErzeugeParameter("@viKeyKund", keyKund),
                           _AbfragenAusfuehrer.ErzeugeParameter("@viEditor", serverParameter.Editor),
                       };
        }
    }
}
