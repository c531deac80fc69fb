/*
 * Filter macro mapper for UabFilterMakro, inherited unchanged from FilterMakroMapperBasis.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    public class UabFilterMakroMapper : FilterMakroMapperBasis<UabFilterMakro>, IUabFilterMakroMapper
    {
    }
}
