namespace Implementationen
{
    /// <summary>
    /// Die Parameter der Prüfung der Farbhierarchie: die Bezeichnung, unter der die Meldungen die Farben nennen.
    /// </summary>
    public class BuchungsparameterFarbhierarchie : IBuchungsparameterFarbhierarchie
    {
        public string Bezeichnung { get; set; }
    }
}
