namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Kundenmapper einer Datenbank mit verschlüsselten Kundendaten (Option 5010). Verschlüsselt gespeicherte
    /// Kundendaten gibt es hier nicht: er liest wie der <see cref="KundMapper"/>.
    /// </summary>
    public class KundEncMapper : KundMapper
    {
    }
}
