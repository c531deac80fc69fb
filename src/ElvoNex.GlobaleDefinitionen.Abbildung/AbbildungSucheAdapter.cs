using System;

namespace ElvoNex.GlobaleDefinitionen.Abbildung
{
    /// <summary>
    /// Was die Suche einer Gruppierungsebene liest: das Element (und damit seine Tabelle), die Spalte seines
    /// Kennzeichens und die seiner Bezeichnung.
    /// </summary>
    public class AbbildungSucheAdapter
    {
        public AbbildungSucheAdapter(Type typ, string spaltennameFuerKennzeichen, string spaltennameFuerBezeichnung)
        {
            Typ = typ;
            SpaltennameFuerKennzeichen = spaltennameFuerKennzeichen;
            SpaltennameFuerBezeichnung = spaltennameFuerBezeichnung;
        }

        public Type Typ { get; }

        public string SpaltennameFuerKennzeichen { get; }

        public string SpaltennameFuerBezeichnung { get; }
    }
}
