/*
 * Plain GroesseSuche mapper; two other interfaces here also map GroesseSuche and add extra
 * queries.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGroesseSucheMapper : IDatenMapper<GroesseSuche>
    {
    }
}
