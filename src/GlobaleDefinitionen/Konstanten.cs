namespace GlobaleDefinitionen
{
    public static class Konstanten
    {
        /// <summary>
        /// Der Benutzer, dessen Einstellungen und Standardwerte gelten, wenn ein Benutzer keine eigenen hat.
        /// </summary>
        public const short DefaultEditor = 0;

        /// <summary>
        /// Das Formular der Filter, die <c>MakroFilterImplementation</c> in dbo.makro speichert.
        /// </summary>
        public const string NetFilter = "NetFilter";
    }
}
