namespace Implementationen
{
    /// <summary>
    /// Die Parameter der Prüfung der Warengruppenhierarchie: die Bezeichnung, unter der die Meldungen die Warengruppen nennen.
    /// </summary>
    public class BuchungsparameterWgruhierarchie : IBuchungsparameterWgruhierarchie
    {
        public string Bezeichnung { get; set; }
    }
}
