/*
 * Mapper for Fein records, imported from GlobaleDefinitionen.Artikelverwaltung; behavior comes
 * from DatenMapperBasis<Fein>.
 */
using GlobaleDefinitionen.Artikelverwaltung;

namespace ElvoNex.Datenzugriff
{
    public class FeinMapper : DatenMapperBasis<Fein>, IFeinMapper
    {
    }
}
