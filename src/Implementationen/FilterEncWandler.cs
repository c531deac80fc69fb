namespace Implementationen
{
    /// <summary>
    /// Wandelt die Filterfelder der Kundensuche für eine Datenbank mit verschlüsselten Kundendaten (Option 5010).
    /// Eine verschlüsselte Ablage gibt es nicht: die Kundendaten stehen in denselben Spalten, die Felder bleiben.
    /// </summary>
    public static class FilterEncWandler
    {
        public static string WandleFilter(string tabellenfeld)
        {
            return tabellenfeld;
        }

        public static string WandleFilterAdrePlzKundSuch(string tabellenfeld)
        {
            return tabellenfeld;
        }
    }
}
