/*
 * Runs a report against the server in two ways, with every step sharing state through instance
 * fields. FuehreDieAuswertungDurch checks and stores its inputs, makes sure a MandantenNr grouping
 * level is present, has the SQL generator build a temporary table named from the report name, and
 * fills it with one insert per Vorgang. HoleDaten then builds a select over a given table and
 * returns the reader from the query runner. HoleAuswertungsdaten builds a select without creating
 * or filling a table and turns the rows into T1 objects through a mapper. Each public call
 * overwrites fields that earlier calls stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Implementationen.Interfaces;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;


namespace Implementationen
{
    /// <summary>
    /// Not safe for use by two report runs at once, because every public method rewrites the shared
    /// fields that its private helpers read.
    /// </summary>
    public class AuswertungsDurchfuehrer : IAuswertungsDurchfuehrer
    {
        private readonly IAbfragenAusfuehrer _AbfragenAusfuehrer;
        /// <summary>
        /// The generator keeps state between its Setze and Lies calls, so each Lies call returns
        /// what the most recent matching Setze call produced.
        /// </summary>
        protected readonly ISqlErzeuger _SqlErzeuger;
        private readonly IAuswertungsgruppierungsebeneFabrik _GruppierungsebeneFabrik;

        /// <summary>
        /// Stays null until a public method stores it, and LoescheTemporaereTabelle checks for
        /// that.
        /// </summary>
        internal ServerParameter _ServerParameter;

        /// <summary>
        /// The lists below are stored by reference, not copied, so later changes by the caller or
        /// by this class are seen on both sides.
        /// </summary>
        private IList<Filterkriterium> _Filterkriterien;
        private IList<Auswertungsgruppierungsebene> _Gruppierungsebenen;
        private string _Auswertungsname;
        private string _OrderByStatement;
        private string _SelectStatement;
        private Dictionary<string, object> _SelectStatementParameter;
        private IList<IAuswertungsvorgang> _Vorgangsliste;
        private List<int> _Referenzen;
        private string _Feldliste;
        private IList<Filterkriterium> _FilterErgebnis;
        private string _Listentyp;
        private int? _SelectTop;
        private readonly IDefinitionenErmittler _DefinitionenErmittler;

        public AuswertungsDurchfuehrer()
        {
            _SqlErzeuger = new SqlErzeuger();
            _AbfragenAusfuehrer = new AbfragenAusfuehrer();
            _GruppierungsebeneFabrik = new AuswertungsgruppierungsebeneFabrik();
            _DefinitionenErmittler = new DefinitionenErmittler();
        }

        /// <summary>
        /// Lets the generator, query runner and grouping-level factory be supplied from outside;
        /// the definitions lookup is still created here in both constructors.
        /// </summary>
        public AuswertungsDurchfuehrer(
            ISqlErzeuger sqlErzeuger,
            IAbfragenAusfuehrer abfragenAusfuehrer,
            IAuswertungsgruppierungsebeneFabrik gruppierungsebeneFabrik)
        {
            _SqlErzeuger = sqlErzeuger;
            _AbfragenAusfuehrer = abfragenAusfuehrer;
            _GruppierungsebeneFabrik = gruppierungsebeneFabrik;
            _DefinitionenErmittler = new DefinitionenErmittler();
        }

        /// <summary>
        /// Set to the generated temporary table name by FuehreDieAuswertungDurch, and to the given
        /// name by the first HoleDaten overload. Callers can read it and pass it back to HoleDaten.
        /// </summary>
        public String Tabellenname
        {
            get;
            private set;
        }

        /// <summary>
        /// The order matters: the Mandant level must be added before the create and insert
        /// statements are built, because both receive the grouping-level list. The table must exist
        /// before the per-Vorgang inserts run.
        /// </summary>
        public void FuehreDieAuswertungDurch(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string auswertungsname)
        {
            _PruefeParameterFuerDieAuswertungsdurchfuehrung(vorgangsListe, gruppierungsebenen, serverParameter, filterkriterien, auswertungsname);
            _SpeichereParameterFuerDieAuswertungsdurchfuehrung(vorgangsListe, gruppierungsebenen, auswertungsname, filterkriterien, serverParameter);
            _FuegeDenMandantenZuDenGruppierungsebenenHinzu();
            _ErstelleTemporaereTabelle();
            _FuelleTemporaereTabelle();
        }

        /// <summary>
        /// Runs only the select step and does not create the table; the table named by tabellenname
        /// must already exist on the server.
        /// </summary>
        public IDataReader HoleDaten(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string tabellenname,
            string orderByStatement,
            int? selectTop)
        {
            _PruefeParameterFuerDasHolenDerDaten(vorgangsListe, gruppierungsebenen, serverParameter, filterkriterien, tabellenname);
            _SpeichereParameterFuerDasHolenDerDaten(vorgangsListe, gruppierungsebenen, filterkriterien, serverParameter, tabellenname, orderByStatement, selectTop);
            _SetzeDasSelectStatementImSqlErzeuger();
            return _HoleDatenVomServer();
        }

        /// <summary>
        /// Passes the stored report name, not the generated Tabellenname, as the table name. That
        /// field is set only by FuehreDieAuswertungDurch, so without an earlier call it is null and
        /// the check throws ArgumentException.
        /// </summary>
        public IDataReader HoleDaten(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string orderByStatement,
            int? selectTop)
        {
            return HoleDaten(
                serverParameter,
                vorgangsListe,
                gruppierungsebenen,
                filterkriterien,
                _Auswertungsname,
                orderByStatement,
                selectTop);
        }

        /// <summary>
        /// The Mandant level is also added here before the select is built, and the mapper later
        /// gets the same list. Tabellenname is not set on this path, so the select gets whatever
        /// name an earlier call left, or null.
        /// </summary>
        public IList<T1> HoleAuswertungsdaten<T1>(
            ServerParameter serverParameter,
            IList<IAuswertungsvorgang> vorgangsListe,
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            IList<Filterkriterium> filterkriterien,
            string orderByStatement,
            List<int> referenzen,
            string feldliste,
            IList<Filterkriterium> filterErgebnis,
            string listentyp,
            int? selectTop,
            IAuswertungsOptionen auswertungsOptionen)
            where T1 : new()
        {
            _PruefeDieUebergebenenParameterListen(vorgangsListe, gruppierungsebenen, serverParameter, filterkriterien, referenzen, filterErgebnis);
            _SpeichereParameterFuerDasHolenDerAuswertungsdatenDaten(vorgangsListe, gruppierungsebenen, filterkriterien, serverParameter, orderByStatement, feldliste, listentyp, selectTop);
            _FuegeDenMandantenZuDenGruppierungsebenenHinzu();
            _BereiteDasHolenDerAuswertungsdatenVor();
            return _HoleAuswertungsdatenVomServer<T1>(serverParameter, auswertungsOptionen);
        }

        /// <summary>
        /// Does nothing if no public method has stored server parameters yet. Otherwise it runs
        /// whatever delete statement the generator currently holds, without parameters.
        /// </summary>
        public void LoescheTemporaereTabelle()
        {
            if (_ServerParameter == null)
            {
                return;
            }
            var loeschStatement = _SqlErzeuger.LiesLoeschStatement();
            IDataParameter[] keineParameter = null;
            _AbfragenAusfuehrer.FuehreStatementAus(_ServerParameter, loeschStatement, keineParameter, CommandType.Text);
        }

        private void _PruefeParameterFuerDasHolenDerDaten(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string tabellenname)
        {
            _PruefeDieUebergebenenParameterListen(auswertungsvorgaenge, gruppierungsebenen, serverParameter, filterkriterien, null, null);

            if (string.IsNullOrEmpty(tabellenname))
            {
                throw new ArgumentException("Tabellenname ist nicht angegeben");
            }
        }

        /// <summary>
        /// Besides checking its inputs, this method stores referenzen and filterErgebnis. The other
        /// two check paths pass null for both, which clears values left by an earlier
        /// HoleAuswertungsdaten call.
        /// </summary>
        private void _PruefeDieUebergebenenParameterListen(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, List<int> referenzen, IList<Filterkriterium> filterErgebnis)
        {
            _PruefeVorgaenge(auswertungsvorgaenge);
            _PruefeGruppierungsebenen(gruppierungsebenen);
            _PruefeServerParameter(serverParameter);
            _PruefeFilterkriterien(filterkriterien);
            _Referenzen = referenzen;
            _FilterErgebnis = filterErgebnis;
        }

        /// <summary>
        /// An empty Vorgang list is rejected, while an empty grouping list is allowed and later
        /// gets only the Mandant level.
        /// </summary>
        private static void _PruefeVorgaenge(IList<IAuswertungsvorgang> auswertungsvorgaenge)
        {
            if (auswertungsvorgaenge == null)
            {
                throw new ArgumentNullException("auswertungsvorgaenge");
            }
            if (auswertungsvorgaenge.Count == 0)
            {
                throw new ArgumentException("Vorgangsliste ist leer");
            }
        }

        private void _PruefeGruppierungsebenen(IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            if (gruppierungsebenen == null)
            {
                throw new ArgumentNullException("gruppierungsebenen");
            }
        }

        private void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
        }

        private void _PruefeFilterkriterien(IList<Filterkriterium> filterkriterien)
        {
            if (filterkriterien == null)
            {
                throw new ArgumentNullException("filterkriterien");
            }
        }

        private void _PruefeParameterFuerDieAuswertungsdurchfuehrung(IList<IAuswertungsvorgang> auswertungsvorgaenge, IList<Auswertungsgruppierungsebene> gruppierungsebenen, ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string auswertungsname)
        {
            _PruefeDieUebergebenenParameterListen(auswertungsvorgaenge, gruppierungsebenen, serverParameter, filterkriterien, null, null);

            if (string.IsNullOrEmpty(auswertungsname))
            {
                throw new ArgumentException("Auswertungsname ist nicht angegeben");
            }
        }

        /// <summary>
        /// _Feldliste and _Auswertungsname are not touched here, so the select built next still
        /// uses any field list stored by an earlier HoleAuswertungsdaten call.
        /// </summary>
        private void _SpeichereParameterFuerDasHolenDerDaten(IList<IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<Filterkriterium> filterkriterien, ServerParameter serverParameter, string tabellenname, string orderByStatement, int? selectTop)
        {
            _Vorgangsliste = vorgangsListe;
            _Gruppierungsebenen = gruppierungsebenen;
            _Filterkriterien = filterkriterien;
            _ServerParameter = serverParameter;
            Tabellenname = tabellenname;
            _OrderByStatement = orderByStatement;
            _SelectTop = selectTop;
        }

        private void _SpeichereParameterFuerDasHolenDerAuswertungsdatenDaten(IList<IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, IList<Filterkriterium> filterkriterien, ServerParameter serverParameter, string orderByStatement, string feldliste, string listentyp, int? selectTop)
        {
            _Vorgangsliste = vorgangsListe;
            _Gruppierungsebenen = gruppierungsebenen;
            _Filterkriterien = filterkriterien;
            _ServerParameter = serverParameter;
            _OrderByStatement = orderByStatement;
            _Feldliste = feldliste;
            _Listentyp = listentyp;
            _SelectTop = selectTop;
        }

        private void _SpeichereParameterFuerDieAuswertungsdurchfuehrung(IList<IAuswertungsvorgang> vorgangsListe, IList<Auswertungsgruppierungsebene> gruppierungsebenen, string auswertungsname, IList<Filterkriterium> filterkriterien, ServerParameter serverParameter)
        {
            _Vorgangsliste = vorgangsListe;
            _Gruppierungsebenen = gruppierungsebenen;
            _Auswertungsname = auswertungsname;
            _Filterkriterien = filterkriterien;
            _ServerParameter = serverParameter;
        }

        /// <summary>
        /// This adds to the caller's own list, so the extra level stays in it after the call
        /// returns. A fixed-size list such as an array would throw NotSupportedException from Add.
        /// </summary>
        private void _FuegeDenMandantenZuDenGruppierungsebenenHinzu()
        {
            if (_FehltDerMandantInDerGruppierung())
            {
                _Gruppierungsebenen.Add(_GruppierungsebeneFabrik.Erzeuge(_ServerParameter, GruppierungsebeneTyp.MandantenNr));
            }
        }

        /// <summary>
        /// All returns true for an empty list. So with no grouping levels, or for example the
        /// levels [Artikel, Lieferant], the Mandant level is appended; with [MandantenNr, Artikel],
        /// nothing is added and no duplicate appears.
        /// </summary>
        private bool _FehltDerMandantInDerGruppierung()
        {
            return _Gruppierungsebenen.All(gruppierungsebene => gruppierungsebene.EbenenTyp != GruppierungsebeneTyp.MandantenNr);
        }

        /// <summary>
        /// The statement and its parameters are read right after they are set and copied into
        /// fields, so the mapper gets this select even if the generator is changed later.
        /// </summary>
        private void _BereiteDasHolenDerAuswertungsdatenVor()
        {
            _SetzeDasSelectStatementImSqlErzeuger();
            _SelectStatement = _SqlErzeuger.LiesSelectStatement();
            _SelectStatementParameter = _SqlErzeuger.LiesSelectStatementParameter();
        }

        /// <summary>
        /// Every stored value is handed over together. Values a path does not set, such as
        /// Tabellenname or _Feldliste, come from whichever call last assigned them.
        /// </summary>
        private void _SetzeDasSelectStatementImSqlErzeuger()
        {
            _SqlErzeuger.SetzeSelectStatement(_ServerParameter, _Vorgangsliste, _Gruppierungsebenen, _Filterkriterien, Tabellenname, _OrderByStatement, _Feldliste, _SelectTop);
        }

        /// <summary>
        /// The name has to be set before it is read back and before the create statement is built.
        /// Tabellenname is updated here so callers can later pass the generated name to HoleDaten.
        /// </summary>
        private void _ErstelleTemporaereTabelle()
        {
            _SqlErzeuger.SetzeNamenFuerDieTemporaereTabelle(_Auswertungsname);
            Tabellenname = _SqlErzeuger.LiesNamenDerTemporaerenTabelle();
            _SqlErzeuger.SetzeCreateStatement(_Vorgangsliste, _Gruppierungsebenen);
            var createStatement = _SqlErzeuger.LiesCreateStatement();
            IDataParameter[] keineParameter = null;
            _AbfragenAusfuehrer.FuehreStatementAus(_ServerParameter, createStatement, keineParameter, CommandType.Text);
        }

        /// <summary>
        /// Each Vorgang adapts the shared filter criteria to itself before its insert is built, so
        /// each insert can filter differently. Each insert is its own FuehreStatementAus call, so
        /// an exception in a later Vorgang stops the loop after earlier inserts have already run.
        /// </summary>
        private void _FuelleTemporaereTabelle()
        {
            foreach (var vorgang in _Vorgangsliste)
            {
                var passendeFilterkriterien = vorgang.PasseFilterkriterienAn(_Filterkriterien);
                _SqlErzeuger.SetzeInsertStatement(vorgang, passendeFilterkriterien, _Gruppierungsebenen, _ServerParameter);
                var insertStatement = _SqlErzeuger.LiesInsertStatement();
                var insertStatementParameter = _SqlErzeuger.LiesInsertStatementParameter();
                _AbfragenAusfuehrer.FuehreStatementAus(_ServerParameter, insertStatement, insertStatementParameter, CommandType.Text);
            }
        }

        /// <summary>
        /// Reads the select that _SetzeDasSelectStatementImSqlErzeuger placed in the generator and
        /// returns the runner's reader directly to the caller.
        /// </summary>
        private IDataReader _HoleDatenVomServer()
        {
            var selectStatement = _SqlErzeuger.LiesSelectStatement();
            var selectStatementParameter = _SqlErzeuger.LiesSelectStatementParameter();
            return _AbfragenAusfuehrer.ErstelleReader(_ServerParameter, selectStatement, selectStatementParameter, CommandType.Text);
        }

        /// <summary>
        /// Uses the serverParameter argument rather than the field, though both hold the same value
        /// on the HoleAuswertungsdaten path. The mapper gets the stored filter result and the list
        /// definitions for _Listentyp before the query runs. It then receives the select, its
        /// parameters, the grouping levels including the Mandant level, and the stored references.
        /// </summary>
        private IList<T1> _HoleAuswertungsdatenVomServer<T1>(ServerParameter serverParameter, IAuswertungsOptionen auswertungsOptionen)
        {
            IAuswertungsMapper<T1> mapper = _ErzeugeAuswertungsMapper<T1>(serverParameter, auswertungsOptionen);
            mapper.SetzeFilter(_FilterErgebnis);
            BLDefinitionen dieListenDefinitionen = _DefinitionenErmittler.ErmittleDefinitionenFuerBilderliste(serverParameter, _Listentyp, true);
            mapper.SetzeArtikelListenDefinition(dieListenDefinitionen);
            return mapper.ErmittleAuswertungsdaten(serverParameter, _SelectStatement, _SelectStatementParameter, _Gruppierungsebenen, _Referenzen);
        }

        /// <summary>
        /// Subclasses can override this to supply a different mapper. By default the object factory
        /// builds one for T1 from the server parameters and options.
        /// </summary>
        protected virtual IAuswertungsMapper<T1> _ErzeugeAuswertungsMapper<T1>(ServerParameter serverParameter, IAuswertungsOptionen auswertungsOptionen)
        {
            return ObjektFabrik.ErzeugeAuswertungsMapper<T1>(serverParameter, auswertungsOptionen);
        }
    }
}
