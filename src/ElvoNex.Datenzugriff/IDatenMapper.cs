using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Datenzugriff auf die Tabelle eines Elements.
    /// </summary>
    public interface IDatenMapper<T> where T : IAbbildung
    {
        /// <summary>
        /// Die Fehler der letzten schreibenden Operation.
        /// </summary>
        FehlerObjekt AktuelleFehlermeldungen { get; }

        /// <summary>
        /// Lässt den Mapper auf der Verbindung und Transaktion des übergebenen Zugriffs arbeiten.
        /// </summary>
        void InitialisiereMapper(IDbZugriff dbZugriff);

        ObservableCollection<T> HoleAlle(ServerParameter parameter);

        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        void Speichere(ServerParameter parameter, T element);

        void SpeichereListe(ServerParameter parameter, IList<T> liste);

        void Loesche(ServerParameter parameter, T element);

        void LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        T LadeEinen(ServerParameter parameter, int schluessel);

        ObservableCollection<T> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        void ErmittelUndSchreibeDaten(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string datei);
    }
}
