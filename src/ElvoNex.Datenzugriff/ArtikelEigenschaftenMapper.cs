using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Artikeleigenschaften haben keine Tabelle: der Service setzt sie aus dbo.aeza und dbo.aeig zusammen.
    /// </summary>
    public class ArtikelEigenschaftenMapper : DatenMapperBasis<ArtikelEigenschaften>, IArtikelEigenschaftenMapper
    {
    }
}
