using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest die Belege der Kundenaufträge (dbo.kdau); die Suche der Basis findet sie über die Belegnummer.
    /// </summary>
    public class BelegSucheMapper : DatenMapperBasis<BelegSuche>, IBelegSucheMapper
    {
    }
}
