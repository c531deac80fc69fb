namespace GlobaleDefinitionen.Fabriken
{
    /// <summary>
    /// Erzeugt die Services der Stammdaten zu ihrem Interface, genau wie die <see cref="ArtikelverwaltungFabrik"/>.
    /// </summary>
    public class StammdatenFabrik : ArtikelverwaltungFabrik
    {
    }
}
