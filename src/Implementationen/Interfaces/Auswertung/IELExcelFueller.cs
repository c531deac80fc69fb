/*
 * Declares writing ELDaten into Excel under an IELExcelKonfiguration and returning the outcome as
 * a FehlerObjekt.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Auswertung;

namespace Implementationen.Interfaces.Auswertung
{
    public interface IELExcelFueller
    {
        FehlerObjekt SchreibeDaten(ServerParameter serverParameter, IELExcelKonfiguration konfig,
                                   ELDaten daten);
    }
}
