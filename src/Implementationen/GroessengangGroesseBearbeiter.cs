namespace Implementationen
{
    /// <summary>
    /// Zerlegt die Sucheingabe "&lt;Größengang&gt;@@@&lt;Größe&gt;" in ihre beiden Teile.
    /// </summary>
    public class GroessengangGroesseBearbeiter
    {
        private const string _Trenner = "@@@";

        public (string grga, string groesse) ZerlegeEingabe(string eingabe)
        {
            var teile = eingabe.Split(new[] { _Trenner }, System.StringSplitOptions.None);
            return (teile[0], teile.Length > 1 ? teile[1] : string.Empty);
        }
    }
}
