namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Lieferantensuche der manuellen Anlage: dieselbe wie die <see cref="LiefSucheMapper"/>.
    /// </summary>
    public class LiefSucheManuelleAnlageMapper : LiefSucheMapper, ILiefSucheManuelleAnlageMapper
    {
    }
}
