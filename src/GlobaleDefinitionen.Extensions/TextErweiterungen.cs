namespace GlobaleDefinitionen.Extensions
{
    public static class TextErweiterungen
    {
        /// <summary>
        /// Der Text, auf höchstens <paramref name="laenge"/> Zeichen gekürzt.
        /// </summary>
        public static string KuerzeAuf(this string text, int laenge)
        {
            return text == null || text.Length <= laenge ? text : text.Substring(0, laenge);
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Die ersten <paramref name="laenge"/> Zeichen des Textes.
        /// </summary>
        public static string Left(this string text, int laenge)
        {
            return text.KuerzeAuf(laenge);
        }

        /// <summary>
        /// Ersetzt die Platzhalter der Eingabe (* und ?) durch die von LIKE (% und _).
        /// </summary>
        public static string ErsetzeSuchplatzhalter(this string text)
        {
            return text?.Replace('*', '%').Replace('?', '_');
        }

        /// <summary>
        /// Der Suchtext für LIKE, der ihn irgendwo im Feld findet.
        /// </summary>
        public static string PasseAnFuerInSuche(this string text)
        {
            return "%" + text.ErsetzeSuchplatzhalter() + "%";
        }

        /// <summary>
        /// Der Suchtext für LIKE, der die Felder findet, die mit ihm beginnen.
        /// </summary>
        public static string PasseAnFuerBeginnendeSuche(this string text)
        {
            return text.ErsetzeSuchplatzhalter() + "%";
        }
    }
}
