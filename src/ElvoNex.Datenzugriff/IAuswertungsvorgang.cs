using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Ein Schritt einer Auswertung: seine Spalten in der Ergebnistabelle und das INSERT ... SELECT über dbo.bkor,
    /// das sie für seine Zeiträume füllt.
    /// </summary>
    public interface IAuswertungsvorgang
    {
        bool VorgangMonatsfrequenz { get; }

        bool HavingBeruecksichtigen { get; }

        string ErmittleCreateStatement();

        string ErmittleErgebnisspaltenliste();

        string ErmittleSelectFuerInsert();

        string ErmittleSelectFuerHolenDerDaten();

        string ErmittleFilter();

        string ErmittleHavingKlausel();

        void SetzeZeitraumFilter();

        string LiesZeitraumStatement();

        /// <summary>
        /// Die Parameter des Zeitraumfilters: @DatumVon&lt;i&gt; und @DatumBis&lt;i&gt; je Zeitraum i.
        /// </summary>
        IDictionary<string, object> LiesZeitraumParameter();

        IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(IList<Auswertungsgruppierungsebene> gruppierungsebenen);

        IList<Filterkriterium> PasseFilterkriterienAn(IList<Filterkriterium> filterkriterien);

        void FuegeZeitraumHinzu(IZeitraum zeitraum);

        string ErmittleSqlStatement(string dateFirst, string insertTeil, string zielSpaltenliste, string quellSpaltenliste, string fromKlausel, string whereKlausel, string groupByKlausel, string havingKlausel, string gruppierungsSpaltenFuerErgebnis);
    }
}
