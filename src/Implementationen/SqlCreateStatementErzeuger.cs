/*
 * Builds a CREATE TABLE statement from grouping levels and evaluation operations. SetzeStatement
 * validates and stores its arguments, then asks the GruppierungsebeneWandler and after it the
 * AuswertungsvorgangWandler for their column definitions. It joins the two lists and wraps them
 * with the table name, and LiesStatement returns the text of the last call. The result lives in
 * instance fields, so one instance holds one statement at a time, and LiesStatement returns null
 * before the first SetzeStatement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class SqlCreateStatementErzeuger : ISqlCreateStatementErzeuger
    {
        private string _Feldliste;
        private string _SqlStatement;
        private string _Tabellenname;
        private IList<IAuswertungsvorgang> _Auswertungsvorgaenge;
        private IList<Auswertungsgruppierungsebene> _Gruppierungsebenen;

        private readonly IAuswertungsvorgangWandler _AuswertungsvorgangWandler;
        private readonly IGruppierungsebeneWandler _GruppierungsebeneWandler;

        public SqlCreateStatementErzeuger()
            : this(new AuswertungsvorgangWandler(), new GruppierungsebeneWandler())
        {
            
        }

        public SqlCreateStatementErzeuger(IAuswertungsvorgangWandler auswertungsvorgangWandler, IGruppierungsebeneWandler gruppierungsebeneWandler)
        {
            _AuswertungsvorgangWandler = auswertungsvorgangWandler;
            _GruppierungsebeneWandler = gruppierungsebeneWandler;
        }
        
        public void SetzeStatement(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, string tabellenname)
        {
            _PruefeParameter(auswertungsvorgaenge, gruppierungsebenen, tabellenname);
            _SpeichereParameter(auswertungsvorgaenge, gruppierungsebenen, tabellenname);

            _ErstelleDieFeldlisteFuerDasCreateStatement();
            _VervollstaendigeDasCreateStatement();
        }

        public string LiesStatement()
        {
            return _SqlStatement;
        }

        private static void _PruefeParameter(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, string tabellenname)
        {
            // Operations are required and must not be empty, while an empty list of grouping
            // levels is allowed; each check throws before any field changes.
            if (auswertungsvorgaenge == null || auswertungsvorgaenge.Count == 0)
                throw new ArgumentException("Es wurden keine Auswertungsvorgänge angegeben.");
            if (gruppierungsebenen == null)
                throw new ArgumentNullException("gruppierungsebenen");
            if (string.IsNullOrEmpty(tabellenname))
                throw new ArgumentException("Es wurde kein Tabellenname angegeben.");
        }
       
        private void _SpeichereParameter(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, string tabellenname)
        {
            _Auswertungsvorgaenge = auswertungsvorgaenge;
            _Gruppierungsebenen = gruppierungsebenen;
            _Tabellenname = tabellenname;
        }

        private void _ErstelleDieFeldlisteFuerDasCreateStatement()
        {
            // Grouping columns come first, so they lead the column list of the table.
            _FuegeDieSpaltenDerGruppierungsebenenDerFeldlisteHinzu();
            _FuegeDieSpaltenDerVorgaengeDerFeldlisteHinzu();
        }

        private void _FuegeDieSpaltenDerGruppierungsebenenDerFeldlisteHinzu()
        {
            _GruppierungsebeneWandler.SetzeGruppierungsspalten(_Gruppierungsebenen);
            _Feldliste = _GruppierungsebeneWandler.FeldlisteFuerCreate;
        }

        private void _FuegeDieSpaltenDerVorgaengeDerFeldlisteHinzu()
        {
            _AuswertungsvorgangWandler.SetzeFeldlisteDerVorgaenge(_Auswertungsvorgaenge);
            // With no grouping columns the operation columns stand alone, which avoids a leading
            // comma; otherwise grouping list X and operation list Y give X,Y.
            if (string.IsNullOrEmpty(_Feldliste))
            {
                _Feldliste = _AuswertungsvorgangWandler.FeldlisteFuerCreate;
            }
            else
            {
                var feldlisteDerVorgaenge = _AuswertungsvorgangWandler.FeldlisteFuerCreate;
                _Feldliste = string.Join(",", new[] { _Feldliste, feldlisteDerVorgaenge });
            }
        }

        private void _VervollstaendigeDasCreateStatement()
        {
            // The table name is bracketed with each ] doubled, so a]b becomes dbo.[a]]b]; the
            // column list is inserted exactly as the converters returned it.
            _SqlStatement = "CREATE TABLE dbo.[" + _Tabellenname.Replace("]", "]]") + "] (" + _Feldliste + ")";
        }
    }
}
