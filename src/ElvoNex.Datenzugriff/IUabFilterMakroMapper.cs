/*
 * Declares the UabFilterMakro mapper contract on IFilterMakroMapper, and adds no members.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    public interface IUabFilterMakroMapper : IFilterMakroMapper<UabFilterMakro>
    {
    }
}
