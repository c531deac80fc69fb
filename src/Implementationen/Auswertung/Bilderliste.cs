using System.Collections.Generic;
namespace Implementationen.Auswertung
{
    /// <summary>
    /// Diese Klasse hält Werkzeuge zum Erstellen der Bilderliste bereit.
    /// </summary>
    public class Bilderliste
    {
        /// <summary>
        /// Der Name der Auswertung.
        /// </summary>
        private const string _Auswertungsname = "Bilderliste";

        /// <summary>
        /// Das Auswertungsdurchführgeobjekt.
        /// </summary>
        private readonly IAuswertungsDurchfuehrer _AuswertungsDurchfuehrer;

        /// <summary>
        /// Die für die Abarbeitung benötigten Serverparameter.
        /// </summary>
        private GlobaleDefinitionen.ServerParameter _ServerParameter;

        /// <summary>
        /// Die für die Abarbeitung benötigten Gruppierungsebenen.
        /// </summary>
        private IList<GlobaleDefinitionen.Auswertungsgruppierungsebene> _Gruppierungsebenen;

        /// <summary>
        /// Die für die Abarbeitung benötigten Auswertungsvorgänge.
        /// </summary>
        private IList<ElvoNex.Datenzugriff.IAuswertungsvorgang> _Vorgangsliste;

        /// <summary>
        /// Die für die Abarbeitung benötigten Zeiträume.
        /// </summary>
        private IList<GlobaleDefinitionen.IZeitraum> _Zeitraeume;

        /// <summary>
        /// Die für die Abarbeitung benötigten Filterkriterien.
        /// </summary>
        private IList<GlobaleDefinitionen.Filterkriterium> _Filterkriterien;

        /// <summary>
        /// Initialisiert eine neue Instanz der Bilderliste.
        /// </summary>
        /// <param name="auswertungsDurchfuehrer">Das zu verwendende Auswertungsdurchführgeobjekt.</param>
        public Bilderliste(IAuswertungsDurchfuehrer auswertungsDurchfuehrer)
        {
            // Accepts any IAuswertungsDurchfuehrer so the evaluation run can be replaced from
            // outside, for example in tests.
            this._AuswertungsDurchfuehrer = auswertungsDurchfuehrer;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der Bilderliste.
        /// </summary>
        public Bilderliste()
        {
            this._AuswertungsDurchfuehrer = new AuswertungsDurchfuehrer();
        }

        /// <summary>
        /// Erstellt die Auswertung.
        /// </summary>
        /// <param name="serverParameter">Die für die Abarbeitung benötigten Serverparameter.</param>
        /// <param name="zeitraeume">Die Liste der gewünschten Zeiträume.</param>
        /// <param name="filterkriterien">Die Liste der anzuwendenden Filterkriterien.</param>
        public void ErstelleAuswertung(GlobaleDefinitionen.ServerParameter serverParameter, IList<GlobaleDefinitionen.IZeitraum> zeitraeume, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien)
        {
            // The order matters: _LegeVorgaengeFest reads _Zeitraeume, which _SpeichereParameter
            // sets. _FuehreDieAuswertungDurch needs all fields set by the steps before it.
            this._ServerParameter = serverParameter;
            this._PruefeParameter(zeitraeume, filterkriterien);
            this._SpeichereParameter(zeitraeume, filterkriterien);
            this._LegeGruppierungsebenenFest();
            this._LegeVorgaengeFest();
            this._FuehreDieAuswertungDurch();
        }

        /// <summary>
        /// Führt die Auswertung durch.
        /// </summary>
        private void _FuehreDieAuswertungDurch()
        {
            // The periods are not passed on directly. They reach the run only through the
            // processes in _Vorgangsliste. The evaluation name passed is always "Bilderliste".
            this._AuswertungsDurchfuehrer.FuehreDieAuswertungDurch(this._ServerParameter, this._Vorgangsliste, this._Gruppierungsebenen, this._Filterkriterien, _Auswertungsname);
        }

        /// <summary>
        /// Prüft die übergebenen Werte.
        /// </summary>
        /// <param name="zeitraeume">Die Liste der gewünschten Zeiträume.</param>
        /// <param name="filterkriterien">Die Liste der anzuwendenden Filterkriterien.</param>
        private void _PruefeParameter(IList<GlobaleDefinitionen.IZeitraum> zeitraeume, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien)
        {
        }

        /// <summary>
        /// Speichert die übergebenen Werte.
        /// </summary>
        /// <param name="zeitraeume">Die Liste der gewünschten Zeiträume.</param>
        /// <param name="filterkriterien">Die Liste der anzuwendenden Filterkriterien.</param>
        private void _SpeichereParameter(IList<GlobaleDefinitionen.IZeitraum> zeitraeume, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien)
        {
            // Only the references are stored, so the caller's lists are used as they are.
            this._Zeitraeume = zeitraeume;
            this._Filterkriterien = filterkriterien;
        }

        /// <summary>
        /// Legt die zu verwendenden Gruppierungsebenen fest.
        /// </summary>
        private void _LegeGruppierungsebenenFest()
        {
            // Built anew on every run. Each level maps a source column (bkor_) to a result column
            // (data_) with the SQL type of that result column. The level order is kept as listed
            // here.
            this._Gruppierungsebenen = new List<GlobaleDefinitionen.Auswertungsgruppierungsebene>
                                      {
                                          new GlobaleDefinitionen.Auswertungsgruppierungsebene
                                          {
                                              // Only the Mandant level sets EbenenTyp. The other
                                              // levels keep the property's default value.
                                              EbenenTyp = GlobaleDefinitionen.GruppierungsebeneTyp.MandantenNr,
                                              Bezeichnung = "Mandant",
                                              SpaltennameImErgebnis = "data_mandant",
                                              SpaltennameImSelect = "bkor_mandant",
                                              Spaltentyp = "TINYINT NOT NULL"
                                          },
                                          new GlobaleDefinitionen.Auswertungsgruppierungsebene
                                          {
                                              Bezeichnung = "Artikelkey",
                                              SpaltennameImErgebnis = "data_key_agru",
                                              SpaltennameImSelect = "bkor_key_agru",
                                              Spaltentyp = "INT NOT NULL"
                                          },
                                          new GlobaleDefinitionen.Auswertungsgruppierungsebene
                                          {
                                              Bezeichnung = "Ausfuehrung",
                                              SpaltennameImErgebnis = "data_key_aaus",
                                              SpaltennameImSelect = "bkor_key_aaus",
                                              Spaltentyp = "TINYINT NOT NULL"
                                          },
                                          new GlobaleDefinitionen.Auswertungsgruppierungsebene
                                          {
                                              Bezeichnung = "Groesse",
                                              SpaltennameImErgebnis = "data_pos_ref",
                                              SpaltennameImSelect = "bkor_pos_ref",
                                              Spaltentyp = "TINYINT NOT NULL"
                                          },
                                          new GlobaleDefinitionen.Auswertungsgruppierungsebene
                                          {
                                              Bezeichnung = "Filiale",
                                              SpaltennameImErgebnis = "data_key_fili",
                                              SpaltennameImSelect = "bkor_key_fili",
                                              Spaltentyp = "INT NOT NULL"
                                          }
                                      };
        }

        /// <summary>
        /// Legt die zu verwendenden Auswertungsvorgänge fest.
        /// </summary>
        private void _LegeVorgaengeFest()
        {
            // A new list on every call, so calling ErstelleAuswertung again does not add processes
            // twice.
            this._Vorgangsliste = new List<ElvoNex.Datenzugriff.IAuswertungsvorgang>();
            ElvoNex.Datenzugriff.AuswertungsvorgangFabrik fabrik = new ElvoNex.Datenzugriff.AuswertungsvorgangFabrik();
            // The first process uses the Limit column list with the prefix "best_". The second
            // uses the Filiale column list with the prefix "verk_". Both come from the same
            // factory instance.
            ElvoNex.Datenzugriff.IAuswertungsvorgang vorgang = fabrik.ErstelleAuswertungsvorgang(ElvoNex.Datenzugriff.SpaltenlistenTyp.Limit,
                                                                                         GlobaleDefinitionen.AuswertungsvorgangTyp.ArtikelVarianteZeitraum,
                                                                                         "best_",
                                                                                         true);
            // Every process gets all periods in list order. An empty list gives processes without
            // periods. A null list throws here before anything has been run.
            foreach (var zeitraum in this._Zeitraeume)
            {
                vorgang.FuegeZeitraumHinzu(zeitraum);
            }
            this._Vorgangsliste.Add(vorgang);
            {
                // The inner block only limits the scope of vorgang2. It does not change when the
                // second process is created.
                var vorgang2 = fabrik.ErstelleAuswertungsvorgang(ElvoNex.Datenzugriff.SpaltenlistenTyp.Filiale,
                                                                 GlobaleDefinitionen.AuswertungsvorgangTyp.FilialeArtikelVarianteZeitraum,
                                                                 "verk_",
                                                                 true);
                foreach (var zeitraum in this._Zeitraeume)
                {
                    vorgang2.FuegeZeitraumHinzu(zeitraum);
                }
                this._Vorgangsliste.Add(vorgang2);
            }
        }
    }
}
